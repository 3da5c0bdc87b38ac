<%@ Page Language="C#" AutoEventWireup="false" Inherits="VelneTia.VelneTiaAttention" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>VelneTia - Chat Waiting</title>
    <link rel="stylesheet" type="text/css" href="VelneTia.css" />
</head>
<body>
    <form id="form1" runat="server">
        <div><asp:Image ID="headerImage" runat="server" AlternateText="VelneTia" /></div>
        <p>A visitor is waiting for a chat.</p>
        <input type="button" value="OK" onclick="closeMe();" />
    </form>
</body>
</html>
