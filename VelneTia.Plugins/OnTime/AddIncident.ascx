<%@ Control Language="C#" AutoEventWireup="false" Inherits="VelneTia.Plugins.OnTime.AddIncident" %>
<%@ Register TagPrefix="ontime" Namespace="VelneTia.Plugins.OnTime" Assembly="VelneTia.Plugins.OnTime" %>
<script type="text/javascript" src="<%= ResolveUrl("~/plugins/OnTime/OnTime.js") %>"></script>
<div class="OnTimePlugin">
    <h3>Add Incident</h3>
    <table>
        <tr><td>Name:</td><td><asp:TextBox ID="txtIncidentName" runat="server" Columns="60" /></td></tr>
        <tr><td>Assigned To:</td><td><asp:DropDownList ID="ddlUsers" runat="server" /></td></tr>
        <tr><td>Project:</td><td><ontime:HierarchyDropDown ID="ddlProjects" runat="server" /></td></tr>
        <tr>
            <td>Contact:</td>
            <td>
                <input type="hidden" id="hidCustomerContactId" runat="server" />
                <span id="customerContactName">(none)</span>
                <input type="button" value="Select Contact..." onclick="$find(searchCustomerContactPopupId).show();" />
            </td>
        </tr>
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
<asp:Panel ID="searchCustomerContactPanel" runat="server" CssClass="OnTimePlugin_Popup">
    <p>Search contacts: <input type="text" id="contactSearchTerm" /> <input type="button" value="Search" onclick="searchCustomerContacts();" /></p>
    <div id="contactSearchResults"></div>
    <input type="button" value="Add Contact..." onclick="$find(searchCustomerContactPopupId).hide(); $find(addCustomerContactPopupId).show();" />
    <input type="button" value="Cancel" onclick="$find(searchCustomerContactPopupId).hide();" />
</asp:Panel>
<ajaxToolkit:ModalPopupExtender ID="searchCustomerContactPopup" runat="server" TargetControlID="searchCustomerContactPanel" PopupControlID="searchCustomerContactPanel" />
<asp:Panel ID="addCustomerContactPanel" runat="server" CssClass="OnTimePlugin_Popup">
    <table>
        <tr><td>First name:</td><td><input type="text" id="contactFirstName" /></td></tr>
        <tr><td>Last name:</td><td><input type="text" id="contactLastName" /></td></tr>
        <tr><td>Email:</td><td><input type="text" id="contactEmail" /></td></tr>
        <tr>
            <td>Company:</td>
            <td><span id="contactCompanyName">(none)</span> <input type="button" value="Select Company..." onclick="$find(addCustomerContactPopupId).hide(); $find(searchCustomerPopupId).show();" /></td>
        </tr>
    </table>
    <input type="button" value="Add" onclick="addCustomerContact();" />
    <input type="button" value="Cancel" onclick="$find(addCustomerContactPopupId).hide();" />
</asp:Panel>
<ajaxToolkit:ModalPopupExtender ID="addCustomerContactPopup" runat="server" TargetControlID="addCustomerContactPanel" PopupControlID="addCustomerContactPanel" />
<asp:Panel ID="searchCustomerPanel" runat="server" CssClass="OnTimePlugin_Popup">
    <p>Search companies: <input type="text" id="customerSearchTerm" /> <input type="button" value="Search" onclick="searchCustomers();" /></p>
    <div id="customerSearchResults"></div>
    <input type="button" value="Add Company..." onclick="$find(searchCustomerPopupId).hide(); $find(addCustomerPopupId).show();" />
    <input type="button" value="Cancel" onclick="$find(searchCustomerPopupId).hide(); $find(addCustomerContactPopupId).show();" />
</asp:Panel>
<ajaxToolkit:ModalPopupExtender ID="searchCustomerPopup" runat="server" TargetControlID="searchCustomerPanel" PopupControlID="searchCustomerPanel" />
<asp:Panel ID="addCustomerPanel" runat="server" CssClass="OnTimePlugin_Popup">
    <table>
        <tr><td>Company name:</td><td><input type="text" id="customerCompanyName" /></td></tr>
        <tr><td>Web site:</td><td><input type="text" id="customerUrl" /></td></tr>
    </table>
    <input type="button" value="Add" onclick="addCustomer();" />
    <input type="button" value="Cancel" onclick="$find(addCustomerPopupId).hide(); $find(searchCustomerPopupId).show();" />
</asp:Panel>
<ajaxToolkit:ModalPopupExtender ID="addCustomerPopup" runat="server" TargetControlID="addCustomerPanel" PopupControlID="addCustomerPanel" />
