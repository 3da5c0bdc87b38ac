<%@ Control Language="C#" AutoEventWireup="false" Inherits="VelneTia.Plugins.OnTime.AddDefect" %>
<%@ Register TagPrefix="ontime" Namespace="VelneTia.Plugins.OnTime" Assembly="VelneTia.Plugins.OnTime" %>
<script type="text/javascript" src="<%= ResolveUrl("~/plugins/OnTime/OnTime.js") %>"></script>
<div class="OnTimePlugin">
    <h3>Add Defect</h3>
    <table>
        <tr><td>Name:</td><td><asp:TextBox ID="txtDefectName" runat="server" Columns="60" /></td></tr>
        <tr><td>Assigned To:</td><td><asp:DropDownList ID="ddlUsers" runat="server" /></td></tr>
        <tr><td>Project:</td><td><ontime:HierarchyDropDown ID="ddlProjects" runat="server" /></td></tr>
        <tr><td>Status:</td><td><asp:DropDownList ID="ddlStatus" runat="server" /></td></tr>
        <tr><td>Description:</td><td><asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine" Rows="10" Columns="60" /></td></tr>
    </table>
    <asp:Button ID="btnSave" runat="server" Text="Save" />
</div>
<asp:Panel ID="messagePanel" runat="server" CssClass="OnTimePlugin_Popup">
    <div id="messageText"></div>
    <input type="button" value="OK" onclick="hideMessage();" />
</asp:Panel>
<ajaxToolkit:ModalPopupExtender ID="messagePopup" runat="server" TargetControlID="messagePanel" PopupControlID="messagePanel" />
