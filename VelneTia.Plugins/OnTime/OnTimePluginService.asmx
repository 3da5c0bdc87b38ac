<%@ WebService Language="C#" Class="VelneTia.Plugins.OnTime.OnTimePluginService, VelneTia.Plugins.OnTime" %>
