<%@ WebService Language="C#" Class="VelneTia.VelneTiaWebService" %>
