<%@ WebHandler Language="C#" Class="VelneTia.VelneTiaLogFileHandler" %>
