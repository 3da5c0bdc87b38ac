<%@ Page Language="C#" AutoEventWireup="false" Inherits="VelneTia.VelneTiaPage" EnableViewState="true" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>VelneTia Chat</title>
    <link rel="stylesheet" type="text/css" href="VelneTia.css" />
</head>
<body>
    <form id="velneTiaForm" runat="server">
    <input type="hidden" id="hidChatId" runat="server" />
    <asp:ScriptManager ID="velneTiaScriptManager" runat="server">
        <Services>
            <asp:ServiceReference Path="~/VelneTiaWebService.asmx" />
        </Services>
    </asp:ScriptManager>
    <div id="chatMainContainer" style="display: none">
        <div id="velnetia_header" runat="server" class="VelneTia_Header">
            <asp:Image ID="headerImage" runat="server" AlternateText="VelneTia" />
        </div>
        <div id="chatRequestWindow" runat="server" class="VelneTia_RequestWindow">
            <table>
                <tr>
                    <td><asp:Literal ID="nameLiteral" runat="server" Text="Name:" /></td>
                    <td>
                        <asp:TextBox ID="chatRequestNameTextbox" runat="server" MaxLength="50" />
                        <asp:RequiredFieldValidator ID="reqName" runat="server" ControlToValidate="chatRequestNameTextbox" ErrorMessage="Please enter your name." Text="*" ValidationGroup="request" />
                    </td>
                </tr>
                <tr id="emailRow" runat="server">
                    <td><asp:Literal ID="emailLiteral" runat="server" Text="Email:" /></td>
                    <td>
                        <asp:TextBox ID="chatRequestEmailTextbox" runat="server" MaxLength="100" />
                        <asp:RequiredFieldValidator ID="reqEmail" runat="server" ControlToValidate="chatRequestEmailTextbox" ErrorMessage="Please enter your email address." Text="*" ValidationGroup="request" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Literal ID="Literal1" runat="server" Text="Subject:" /></td>
                    <td>
                        <asp:TextBox ID="chatRequestSubjectTextbox" runat="server" MaxLength="100" />
                        <asp:RequiredFieldValidator ID="reqSubject" runat="server" ControlToValidate="chatRequestSubjectTextbox" ErrorMessage="Please enter a subject." Text="*" ValidationGroup="request" />
                    </td>
                </tr>
                <tr>
                    <td></td>
                    <td><asp:Button ID="chatRequestButton" runat="server" Text="Start Chat" ValidationGroup="request" /></td>
                </tr>
            </table>
            <asp:ValidationSummary ID="valSummary" runat="server" ValidationGroup="request" />
        </div>
        <div id="chatWindow" runat="server" visible="false">
            <div id="velneTiaWindow" runat="server" class="VelneTia_ChatWindow"></div>
            <div id="velneTiaStatus" class="VelneTia_TypingStatus"></div>
            <asp:TextBox ID="velneTiaBox" runat="server" TextMode="MultiLine" Rows="3" CssClass="VelneTia_ChatBox" />
            <asp:Literal ID="javascriptLiteral" runat="server" />
            <asp:Panel ID="waitingPanel" runat="server" CssClass="VelneTia_Popup">
                <p>All operators are busy at the moment.</p>
                <input type="button" id="continueWaitingButton" value="Continue Waiting" onclick="velneTia_ContinueWaiting();" />
                <asp:Button ID="btnLeaveMessage" runat="server" Text="Leave a Message" CausesValidation="false" />
            </asp:Panel>
            <ajaxToolkit:ModalPopupExtender ID="waitingPopup" runat="server" TargetControlID="waitingPanel" PopupControlID="waitingPanel" />
        </div>
        <div id="emailWindow" runat="server" visible="false" class="VelneTia_RequestWindow">
            <table>
                <tr><td>Name:</td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
                <tr>
                    <td>Email:</td>
                    <td>
                        <asp:TextBox ID="txtEmail" runat="server" />
                        <asp:RequiredFieldValidator ID="reqSendEmail" runat="server" ControlToValidate="txtEmail" ErrorMessage="Please enter your email address." Text="*" ValidationGroup="email" />
                    </td>
                </tr>
                <tr><td>Subject:</td><td><asp:TextBox ID="txtSubject" runat="server" /></td></tr>
                <tr><td>Message:</td><td><asp:TextBox ID="txtBody" runat="server" TextMode="MultiLine" Rows="6" /></td></tr>
                <tr><td></td><td><asp:Button ID="btnSendEmail" runat="server" Text="Send" ValidationGroup="email" /></td></tr>
            </table>
            <asp:ValidationSummary ID="valEmailSummary" runat="server" ValidationGroup="email" />
        </div>
        <div id="emailSentWindow" runat="server" visible="false" class="VelneTia_StatusMessage">
            Thank you, your message has been sent.
        </div>
        <asp:Panel ID="ratingPanel" runat="server" CssClass="VelneTia_Popup">
            <p>Please rate this chat:</p>
            <ajaxToolkit:Rating ID="chatRating" runat="server" StarCssClass="VelneTia_Star" FilledStarCssClass="VelneTia_Star VelneTia_FilledStar" EmptyStarCssClass="VelneTia_Star" OnChanged="VelneTia_RatingChanged" />
            <input type="button" value="Close" onclick="velneTia_CloseSurvey();" />
        </asp:Panel>
        <ajaxToolkit:ModalPopupExtender ID="ratingPopup" runat="server" TargetControlID="ratingPanel" PopupControlID="ratingPanel" />
    </div>
    </form>
</body>
</html>
