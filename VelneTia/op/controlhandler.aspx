<%@ Page Language="C#" AutoEventWireup="false" Inherits="VelneTia.op.controlhandler" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>VelneTia Plugin</title>
    <link rel="stylesheet" type="text/css" href="../VelneTia.css" />
</head>
<body>
    <form id="form1" runat="server">
    <asp:ScriptManager ID="scriptManager" runat="server">
        <Scripts>
            <asp:ScriptReference Name="VelneTia.scripts.VelneTiaOperator.js" Assembly="VelneTia" />
        </Scripts>
    </asp:ScriptManager>
    <div id="controlContainer" runat="server"></div>
    </form>
</body>
</html>
