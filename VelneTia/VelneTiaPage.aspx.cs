/*
 * Drives the visitor's chat page. On init it stores the referring URL in session. It then either
 * starts a chat at once or, when settings require user details, wires the request, leave-message
 * and send-email buttons so the chat starts after the form posts back. Starting a chat stores it
 * in session under a key built from its id and keeps the id in a hidden field. It also swaps the
 * request panel for the chat panel and emits client script carrying control ids and the poll
 * interval. Later postbacks use the hidden id to find the chat again.
 */
using System;
using System.Web;
using System.Web.UI;
using DataLayer = VelneTia.DataLayer;
using System.Text;

namespace VelneTia
{
    public partial class VelneTiaPage : Page
    {
        /// <summary>
        /// Fetched in OnInit, which every other member relies on; _chat is set only by InitChat.
        /// </summary>
        private DataLayer.Settings _settings;
        private DataLayer.Chat _chat;
        private Type thisType;
        protected override void OnInit(EventArgs e)
        {
            if (this.DesignMode)
                return;

            thisType = this.GetType();
            _settings = DataLayer.Settings.Get();
            // The referer is read only while none is in session, so postbacks of the request form
            // keep the first value. An r query value takes priority over the HTTP_REFERER header.
            if (_referer == null)
            {
                if (!string.IsNullOrEmpty(Request.QueryString["r"]))
                    _referer = Request.QueryString["r"];
                else
                    _referer = Request.ServerVariables["HTTP_REFERER"];
            }
            base.OnInit(e);

            // In this branch the chat starts during init, before posted form values are loaded, so
            // name, email and subject are the text boxes' initial contents.
            if (!_settings.RequireUserInformation)
            {
                InitChat();
            }
            else
            {
                //If request user information then wire the submit click.
                chatRequestButton.Click += new EventHandler(chatRequestButton_Click);

                //Handle Leaving a Message Request.

                if (_settings.AllowDelayedChatMail)
                {
                    btnLeaveMessage.Click += new EventHandler(btnLeaveMessage_Click);
                    // The client click passes the button's client id to velneTia_SendMailPostback,
                    // a function from the client script.
                    btnLeaveMessage.OnClientClick = string.Format("velneTia_SendMailPostback('{0}', '');", btnLeaveMessage.ClientID);
                }
                else
                    btnLeaveMessage.Visible = false;
                // The send-email handler is wired only when user information is required;
                // otherwise the email panel has no server handler.
                btnSendEmail.Click += new EventHandler(btnSendEmail_Click);
            }
        }

        /// <summary>
        /// Must run after _referer is set, because the referer is passed to the new chat and then
        /// cleared from session.
        /// </summary>
        private void InitChat()
        {
            _chat = DataLayer.Utils.InitiateChat(chatRequestNameTextbox.Text.Trim(), chatRequestEmailTextbox.Text.Trim(), chatRequestSubjectTextbox.Text.Trim(), Session.SessionID, _referer, Request.ServerVariables["REMOTE_ADDR"]);
            // Clearing it lets a later chat in the same session capture a fresh referer in OnInit.
            _referer = null;
            // The key "CurrentChat_" plus the id is the one btnSendEmail_Click and
            // btnLeaveMessage_Click rebuild from hidChatId.
            Session["CurrentChat_" + _chat.ChatId] = _chat;
            hidChatId.Value = _chat.ChatId;
            chatRequestWindow.Visible = false;
            chatWindow.Visible = true;

            // Needs _chat to be set, since the emitted script embeds its ChatId.
            InitPageScripts();
            //Add the greeting message
            velneTiaWindow.InnerHtml += string.Format("<div class='VelneTia_StatusMessage'>{0}</div>", Server.HtmlEncode(_settings.GreetingMessage));
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // With no header image URL the whole header element is hidden rather than showing an
            // empty image.
            if (!string.IsNullOrEmpty(_settings.HeaderImageUrl))
            {
                headerImage.ImageUrl = _settings.HeaderImageUrl;
            }
            else
            {
                velnetia_header.Visible = false;
            }
            // The name box is focused only on the first GET, when the request form is what the
            // visitor sees.
            if (!IsPostBack && _settings.RequireUserInformation)
            {    
                ClientScript.RegisterStartupScript(thisType, "focusname", string.Format("setTimeout('$get(\"{0}\").focus();', 100);", chatRequestNameTextbox.ClientID), true);
            }

            //Show the window, done as a onload event since an error may happen.
            ClientScript.RegisterStartupScript(thisType, "showwindow", "setTimeout('$get(\"chatMainContainer\").style.display=\"\";', 50);", true);
        }

        protected void chatRequestButton_Click(object sender, EventArgs e)
        {
            if (!Page.IsValid)
                return;
            // A name containing "[" is refused: the box is refocused, an alert is shown and no
            // chat is started.
            if (chatRequestNameTextbox.Text.Trim().IndexOf("[") != -1)
            {
                ClientScript.RegisterStartupScript(thisType, "invalidcharacter", string.Format("$get('{0}').focus(); alert('The name you entered contained an invalid character. Please enter another name.');", chatRequestNameTextbox.ClientID), true);
                return;
            }
            //Do Chat inits.
            InitChat();
        }

        /// <summary>
        /// Writes the chat's client variables into a literal script block and registers the startup
        /// scripts that depend on them. ChatPollInterval is in seconds and becomes milliseconds;
        /// for example, 5 gives chatPollInterval = 5000. AllowUserRating is lowercased to the
        /// JavaScript literal true or false.
        /// </summary>
        private void InitPageScripts()
        {
            StringBuilder sb = new StringBuilder(4000);
            sb.AppendFormat(@"
<script type='text/javascript' language='javascript'>
var chatBox = '{0}';
var chatWindowId = '{3}';
var modalWindowId = '{4}';
var surveyWindowId = '{5}';
var doSurvey = {6};
var ratingControlId = '{7}_RatingExtender';
var chatPollInterval = {1};
var cid='{2}';
velneTia_PollServer();"
, velneTiaBox.ClientID, _settings.ChatPollInterval * 1000, _chat.ChatId, velneTiaWindow.ClientID, waitingPopup.ClientID, ratingPopup.ClientID, _settings.AllowUserRating.ToString().ToLower(), chatRating.ClientID);

            // Loads the client script embedded in the VelneTia assembly under this resource name.
            velneTiaScriptManager.Scripts.Add(new ScriptReference("VelneTia.scripts.VelneTia.js", "VelneTia"));
            velneTiaBox.Attributes.Add("onkeypress", "velneTia_HandleKeyPress;");
            // Uses the chatBox variable declared in the literal block, so the chat box starts
            // disabled.
            ClientScript.RegisterStartupScript(thisType, "disablebutton", "velneTia_EnableControl(chatBox, false);", true);
            sb.Append(@"
</script>");
            // Removes Environment.NewLine sequences so the block is emitted on one line. Each
            // statement ends in a semicolon, so the script stays valid.
            sb = sb.Replace(System.Environment.NewLine, string.Empty);
            javascriptLiteral.Text = sb.ToString();
            ClientScript.RegisterStartupScript(thisType, "wireenterbutton", "$addHandler($get(chatBox), 'keypress', velneTia_HandleKeyPress);", true);

            // Only one unload behaviour is wired: the rating survey when ratings are allowed,
            // otherwise the transcript.
            if (_settings.AllowUserRating)
            {
                ClientScript.RegisterStartupScript(thisType, "wireunloadsurvey", "velneTia_SetupSurveyOnUnload();", true);
            }
            else
            {
                ClientScript.RegisterStartupScript(thisType, "wireunloadtranscript", "velneTia_SetupTranscriptOnUnload();", true);
            }


        }

        /// <summary>
        /// When the chat is still in session, the name and subject come from it and the email and
        /// message are recorded on it. Otherwise all the values come from the email form. After
        /// mailing, every panel except the sent confirmation is hidden.
        /// </summary>
        protected void btnSendEmail_Click(object sender, EventArgs e)
        {
            if (!Page.IsValid)
                return;
            string requestorName;
            string requestorEmail = txtEmail.Text.Trim();
            string subject;
            string body = txtBody.Text.Trim();

            DataLayer.Chat c = Session["CurrentChat_" + hidChatId.Value] as DataLayer.Chat;
            if (c != null)
            {
                requestorName = c.RequestorName;
                subject = c.ChatSubject;
                // Locks the chat instance so both writes happen together for any other code that
                // locks the same object.
                lock (c)
                {
                    c.RequestorEmail = requestorEmail;
                    c.LeftMessage = body;
                }
            }
            else
            {
                requestorName = txtName.Text.Trim();
                subject = txtSubject.Text.Trim();
            }
            DataLayer.Utils.SendChatMessageMail(requestorName, requestorEmail, subject, body);

            emailSentWindow.Visible = true;
            chatRequestWindow.Visible = false;
            chatWindow.Visible = false;
            emailWindow.Visible = false;

        }
        protected void btnLeaveMessage_Click(object sender, EventArgs e)
        {
            chatRequestWindow.Visible = false;
            chatWindow.Visible = false;
            emailWindow.Visible = true;
            //Get the chat message from the state.
            DataLayer.Chat chat = Session["CurrentChat_" + hidChatId.Value] as DataLayer.Chat;
            if (chat != null)
            {
                txtSubject.Text = chat.ChatSubject;
                txtName.Text = chat.RequestorName;
            }
            // This reuses the "focusname" key, but OnLoad registers that key only on
            // non-postbacks, so on this postback this registration takes effect.
            ClientScript.RegisterStartupScript(thisType, "focusname", string.Format("setTimeout('$get(\"{0}\").focus();', 50);", txtEmail.ClientID), true);

        }
        /// <summary>
        /// Session-backed under "RefererUrl"; assigning null removes the entry instead of storing
        /// null.
        /// </summary>
        private string _referer
        {
            get { return Session["RefererUrl"] as string; }
            set
            {
                if (value == null)
                    Session.Remove("RefererUrl");
                else
                    Session["RefererUrl"] = value;
            }
        }
        protected void VelneTia_RatingChanged(object sender, AjaxControlToolkit.RatingEventArgs e)
        {

        }
    }
    
}
