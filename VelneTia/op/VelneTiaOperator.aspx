<%@ Page Language="C#" AutoEventWireup="false" Inherits="VelneTia.op.VelneTiaOperator" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>VelneTia Operator</title>
    <link rel="stylesheet" type="text/css" href="../VelneTia.css" />
</head>
<body onresize="resizeChatContainer();">
    <form id="velneTiaOperatorForm" runat="server">
    <asp:ScriptManager ID="scriptManager" runat="server">
        <Services>
            <asp:ServiceReference Path="~/VelneTiaWebService.asmx" />
        </Services>
    </asp:ScriptManager>
    <div id="fbbootstrapper" runat="server" style="display: none">
        <asp:Panel ID="panel1" runat="server" />
        <ajaxToolkit:DragPanelExtender ID="dpe" runat="server" TargetControlID="panel1" DragHandleID="panel1" />
        <ajaxToolkit:HoverMenuExtender ID="hme" runat="server" TargetControlID="panel1" PopupControlID="panel1" />
        <ajaxToolkit:ResizableControlExtender ID="rce" runat="server" TargetControlID="panel1" />
    </div>
    <div class="VelneTia_Header">
        <asp:Image ID="headerImage" runat="server" AlternateText="VelneTia" />
        <div id="userHeader" runat="server" class="VelneTia_Operator_UserHeader">
            <span id="userNameLabel" runat="server"></span>
            | <span class="VelneTia_Command_Text" onclick="VelneTia.VelneTiaWebService.ChangeStatus();">Away / Available</span>
        </div>
    </div>
    <div id="loginDiv" runat="server" class="VelneTia_RequestWindow">
        <table>
            <tr>
                <td>Name:</td>
                <td>
                    <asp:TextBox ID="txtName" runat="server" />
                    <asp:RequiredFieldValidator ID="reqName" runat="server" ControlToValidate="txtName" ErrorMessage="Please enter your name." Text="*" />
                </td>
            </tr>
            <tr><td>Password:</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnLogin" runat="server" Text="Login" /></td></tr>
        </table>
        <asp:ValidationSummary ID="valSummary" runat="server" />
        <div id="closeWindowDiv" style="display: none">You are logged in; the console opens in a new window, and this one can be closed.</div>
    </div>
    <div id="operatorDiv" runat="server">
        <span id="sendSummaryEmailSpan" runat="server" class="VelneTia_Command_Text" onclick="VelneTia.VelneTiaWebService.GenerateStatsEmail(function () { alert('The summary email was sent.'); });">Send summary email now</span>
        <ajaxToolkit:TabContainer ID="infoTabContainer" runat="server">
            <ajaxToolkit:TabPanel ID="pendingChatsTab" runat="server" HeaderText="Pending Chats">
                <ContentTemplate><div id="pendingChatsContainer"></div></ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="currentOperatorsTab" runat="server" HeaderText="Current Operators">
                <ContentTemplate><div id="currentChatsContainer"></div></ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="endedChatsTab" runat="server" HeaderText="Ended Chats">
                <ContentTemplate><div id="endedChatsContainer"></div></ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="abandonedChatsTab" runat="server" HeaderText="Abandoned Chats">
                <ContentTemplate><div id="abandonedChatsContainer"></div></ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="urlStatsTab" runat="server" HeaderText="Referring URLs">
                <ContentTemplate><div id="referringUrlsContainer"></div></ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
        <div id="chatsContainer" class="VelneTia_Operator_ChatsContainer"></div>
        <ajaxToolkit:TabContainer ID="shortcutTabContainer" runat="server">
            <ajaxToolkit:TabPanel ID="shortcutsTab" runat="server" HeaderText="Shortcuts">
                <ContentTemplate>
                    <div id="shortcutsMessage" runat="server"></div>
                    <div id="shortcutsContainer" runat="server"></div>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
            <ajaxToolkit:TabPanel ID="operatorChatTab" runat="server" HeaderText="Operator Chat">
                <ContentTemplate>
                    <div id="operatorChatLines" class="VelneTia_ChatWindow"></div>
                    <textarea id="operatorChatBox" rows="2" class="VelneTia_ChatBox" onkeypress="velneTia_Operator_OperatorChatKeypress(event);"></textarea>
                </ContentTemplate>
            </ajaxToolkit:TabPanel>
        </ajaxToolkit:TabContainer>
    </div>
    <div id="footer" runat="server" class="VelneTia_Footer" style="display: none">VelneTia</div>
    <div id="popupsContainer" runat="server" style="display: none">
        <asp:Panel ID="setAwayPanel" runat="server" CssClass="VelneTia_Popup">
            <p>You have been set as away.</p>
            <input type="button" value="I am back" onclick="velneTia_Operator_ComeBack();" />
        </asp:Panel>
        <ajaxToolkit:ModalPopupExtender ID="setAwayPopup" runat="server" TargetControlID="setAwayPanel" PopupControlID="setAwayPanel" />
        <asp:Panel ID="requeuePanel" runat="server" CssClass="VelneTia_Popup">
            <p>Question for the next operator:</p>
            <asp:TextBox ID="requeueQuestion" runat="server" Columns="40" />
            <asp:RequiredFieldValidator ID="reqRequeueQuestion" runat="server" ControlToValidate="requeueQuestion" ErrorMessage="Please enter a question." ValidationGroup="requeue" />
            <asp:Button ID="requeueQuestionOkButton" runat="server" Text="Requeue" OnClientClick="velneTia_Operator_Requeue(); return false;" ValidationGroup="requeue" />
            <input type="button" value="Cancel" onclick="$find(velneTia_RequeueId).hide();" />
        </asp:Panel>
        <ajaxToolkit:ModalPopupExtender ID="requeuePopup" runat="server" TargetControlID="requeuePanel" PopupControlID="requeuePanel" />
        <asp:Panel ID="shortcutsPanel" runat="server" CssClass="VelneTia_Popup">
            <p>Hotkey: <input type="text" id="shortcutHotkey" size="3" /></p>
            <p>Text: <textarea id="shortcutText" rows="3" cols="40"></textarea></p>
            <input type="button" value="Save" onclick="velneTia_SaveShortcut();" />
            <input type="button" value="Cancel" onclick="$find(velneTia_ShortcutPanelId).hide();" />
        </asp:Panel>
        <ajaxToolkit:ModalPopupExtender ID="shortcutsPopup" runat="server" TargetControlID="shortcutsPanel" PopupControlID="shortcutsPanel" />
        <asp:Panel ID="logoutPanel" runat="server" CssClass="VelneTia_Popup">
            <p>Do you want to log out?</p>
            <input type="button" value="Logout" onclick="velneTia_Operator_LogoutConfirmed();" />
            <input type="button" value="Cancel" onclick="$find(velneTia_LogoutPanelId).hide();" />
        </asp:Panel>
        <ajaxToolkit:ModalPopupExtender ID="logoutPopup" runat="server" TargetControlID="logoutPanel" PopupControlID="logoutPanel" />
        <asp:Panel ID="pluginPopupPanel" runat="server" CssClass="VelneTia_Popup">
            <div id="pluginMenuHolder"></div>
            <input type="button" value="Cancel" onclick="$find(velneTia_PluginPanelId).hide();" />
        </asp:Panel>
        <ajaxToolkit:ModalPopupExtender ID="pluginPopup" runat="server" TargetControlID="pluginPopupPanel" PopupControlID="pluginPopupPanel" />
    </div>
    </form>
</body>
</html>
