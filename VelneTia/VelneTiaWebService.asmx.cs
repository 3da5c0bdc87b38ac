/*
 * Serves a live-chat system over ASMX: visitors' pages call VelneTiaContinueWaiting,
 * VelneTiaRateChat, VelneTiaPoll and VelneTia_Chat with a chat id whose Chat object sits in their
 * own session, and operators log in through LoginOperator, which puts their name in
 * Session["UserName"] before they can join, requeue, end or poll chats. Visitor and operator
 * requests reach the same Chat object, so changes to a chat are made inside lock(chat). Replies
 * are HTML fragments built here: chat lines go through FormatMessage, which encodes the text and
 * turns addresses into links, and the operator dashboard panels are GridView and TreeView controls
 * rendered to strings. OperatorPoll keeps a hash of each panel in the session and sends a panel
 * only when its hash changes. LicenseKey state adds a warning after new chat lines and caps how
 * many operators may log in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.IO;
using System.Text.RegularExpressions;

using VelneTia.DataLayer;

namespace VelneTia
{
	/// <summary>
	/// ScriptService lets ASP.NET AJAX clients call these methods with JSON. EnableSession on each
	/// method is what gives them Session, which holds both the visitor's chat and the operator's
	/// login.
	/// </summary>
	[WebService(Namespace = "http://www.telrino.example/VelneTia/")]
	[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.Web.Script.Services.ScriptService]
    public class VelneTiaWebService : System.Web.Services.WebService
    {
        /// <summary>
        /// Monitor that records operator logins, check-ins and away status. It is fetched once when
        /// each service instance is created.
        /// </summary>
        private VelneTiaMonitor _monitor = VelneTiaMonitor.Get();
        /// <summary>
        /// License state read by the poll and chat methods for the warning line, and by
        /// LoginOperator for OperatorLimit.
        /// </summary>
        private LicenseKey _licenseKey = LicenseKey.Get();
        private static readonly Regex _urlRegex = new Regex(
            @"((?<proto>((http(s)?)|ftp)://)|(?<email>([a-z0-9]|_|\.|\-)+@))?" +
            @"(?<domain>[a-z0-9]+(\.[a-z0-9]+)+)" +
            @"(?<path>/([a-z0-9]|$|_|\.|\+|#|\!|\*|'|\(|\)|,|%|\-|/|\?|=)+)?",
            RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled);
        /// <summary>
        /// Result of classifying one regex match inside FormatMessage; None leaves the matched text
        /// as it is.
        /// </summary>
        private enum RegexMatchType { None, Url, Email };
        public VelneTiaWebService()
        {
        }
        /// <summary>
        /// Each access calls Settings.Get() instead of keeping a copy in a field.
        /// </summary>
        private static Settings _settings
        {
            get { return Settings.Get(); }
        }

        /// <summary>
        /// Two-stage reply to the "keep waiting?" prompt. The first call sets UserContinuedWaiting
        /// and stamps ContinueWaitingDateTime, which restarts the timer VelneTiaPoll checks. A
        /// later call sets FinalWaiting, which stops VelneTiaPoll from raising the prompt again.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool VelneTiaContinueWaiting(string cid)
        {
            // GetUserChat only finds a chat stored in this caller's session, so a visitor can act
            // only on their own chat.
            var chat = GetUserChat(cid);
            if (chat == null)
                throw new VelneTiaException("Chat not found.");

            lock (chat)
            {
                if (!chat.UserContinuedWaiting)
                {
                    chat.UserContinuedWaiting = true;
                    chat.ContinueWaitingDateTime = DateTime.Now;
                }
                else
                {
                    chat.FinalWaiting = true;
                }
            }

            return true;
        }
        /// <summary>
        /// Stores the visitor's rating of the chat.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool VelneTiaRateChat(string cid, int rating)
        {
            // Any value outside 1 to 5 becomes 3, not the nearest bound: 0 and 9 are both stored
            // as 3.
            if (rating < 1 || rating > 5)
                rating = 3;
            var chat = GetUserChat(cid);
            if (chat == null)
                throw new VelneTiaException("Chat not found.");

            lock (chat)
            {
                chat.ChatRating = rating;
                // If the chat log has already been emailed, the rating is emailed on its own.
                if (chat.ChatLogSent)
                    Utils.EmailChatRating(chat);
            }

            return true;
        }

        /// <summary>
        /// Visitor-side poll: reports operator status, passes on status messages, delivers unread
        /// operator lines, records the visitor's typing flag, and decides when to show the waiting
        /// prompt.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public VelneTiaPollResponse VelneTiaPoll(string cid, bool isTyping)
        {
            var r = new VelneTiaPollResponse();

            var chat = GetUserChat(cid);
            if (chat == null)
                throw new VelneTiaException("Chat not found.");

            lock (chat)
            {
                r.OperatorJoined = chat.OperatorJoined;
                chat.UserTyping = isTyping;

                // Only one top or bottom status is chosen here, in priority order: closed by the
                // operator, left by the operator, then a pending status message. A pending message
                // is shown once and then cleared. A requeued chat skips this branch so its message
                // is shown at the bottom further down.
                if (chat.ChatClosed)
                {
                    r.ChatClosed = true;
                    r.BottomStatusMessage = FormatStatusMessage("The operator has closed this chat.");
                }
                else if (chat.ChatAbandonedByOperator)
                {
                    r.ChatClosed = true;
                    r.BottomStatusMessage = FormatStatusMessage("The operator has left this chat.");
                }
                else if (!chat.Requeued && !String.IsNullOrEmpty(chat.StatusMessage))
                {
                    r.TopStatusMessage = FormatStatusMessage(chat.StatusMessage);
                    chat.StatusMessage = null;
                }

                // New lines are fetched only after an operator has joined. Before that,
                // NewChatLines stays unset.
                if (chat.OperatorJoined)
                {
                    var newLines = chat.GetNewChatLines(false);
                    List<string> newLinesHtml = newLines.ConvertAll<string>(line => FormatMessage(line.Text, line.DateTime, false));
                    // The license warning is added only when there are new lines, so empty polls
                    // don't repeat it.
                    if (newLinesHtml.Count > 0)
                    {
                        if (_licenseKey.IsExpired)
                            newLinesHtml.Add(AddInvalidMessage(true));
                        else if (!_licenseKey.LicenseFileFound || !_licenseKey.IsValid)
                            newLinesHtml.Add(AddInvalidMessage(false));
                    }
                    r.NewChatLines = newLinesHtml.ToArray();
                    r.OperatorTyping = chat.OperatorTyping;
                    r.OperatorName = chat.GetCurrentOperator();
                    // Clearing every waiting flag means that if OperatorJoined later becomes
                    // false, the prompt cycle below starts again at its first stage.
                    chat.UserWaiting = false;
                    chat.UserContinuedWaiting = false;
                    chat.FinalWaiting = false;
                    chat.UserStillWaiting = false;
                }
                if (chat.Requeued)
                {
                    r.Requeued = true;
                    // A requeued chat reports its status message at the bottom and then clears it,
                    // so it is shown once.
                    if (!String.IsNullOrEmpty(chat.StatusMessage))
                        r.BottomStatusMessage = FormatStatusMessage(chat.StatusMessage);
                    chat.StatusMessage = null;
                }

                // Time of this visitor poll, stamped on every call.
                chat.RequestorLastPoll = DateTime.Now;

                // Waiting prompt, when no operator is present. Example with ChatPollWaitDelay = 60
                // and RequestedDate 10:00:00: a poll after 10:01:00 sets UserWaiting and returns
                // UserWaiting once. If the visitor confirms at 10:01:30, a poll after 10:02:30
                // sets UserStillWaiting and returns it once more. A second confirmation sets
                // FinalWaiting, after which no prompt is returned.
                if (!chat.OperatorJoined)
                {
                    // After a requeue the timer counts from RequeueDate, not from the original
                    // request.
                    DateTime since = chat.RequestedDate;
                    if (chat.Requeued)
                        since = chat.RequeueDate;
                    if (!chat.UserContinuedWaiting && !chat.UserWaiting && since.AddSeconds(_settings.ChatPollWaitDelay) < DateTime.Now)
                    {
                        chat.UserWaiting = true;
                        r.UserWaiting = true;
                    }
                    if (chat.UserContinuedWaiting && !chat.UserStillWaiting && !chat.FinalWaiting)
                    {
                        if (chat.ContinueWaitingDateTime.AddSeconds(_settings.ChatPollWaitDelay) < DateTime.Now)
                        {
                            chat.UserStillWaiting = true;
                            r.UserWaiting = true;
                        }
                    }
                }
            }

            return r;
        }
        /// <summary>
        /// Wraps a status line in the status CSS class. Callers encode any user-supplied part
        /// themselves before passing it in.
        /// </summary>
        static string FormatStatusMessage(string message)
        {
            return String.Format("<div class='VelneTia_StatusMessage'>{0}</div>", message);
        }
        /// <summary>
        /// Turns one chat line into display HTML. The text is HTML-encoded first and linkified
        /// second, so the regex works on encoded text and the anchor markup it inserts is not
        /// encoded again.
        /// </summary>
        static string FormatMessage(string message, DateTime messageDateTime, bool mine)
        {
            // Line breaks are CRLF because VelneTia_Chat turns each "\n" into "\r\n" before
            // storing a line.
            message = HttpUtility.HtmlEncode(message).Replace("\r\n", "<br />");
            message = _urlRegex.Replace(message, m =>
            {
                RegexMatchType matchType = RegexMatchType.None;
                if (m.Groups["email"].Success)
                {
                    if (!m.Groups["path"].Success)
                        matchType = RegexMatchType.Email;
                }
                else if (m.Groups["proto"].Success || m.Groups["path"].Success)
                {
                    // A scheme or a path is enough to treat the match as a URL.
                    matchType = RegexMatchType.Url;
                }
                else
                {
                    string domain = m.Groups["domain"].Value;
                    int firstDot = domain.IndexOf('.');
                    if (firstDot >= 0 && domain.LastIndexOf('.') != firstDot)
                        matchType = RegexMatchType.Url;
                }
                switch (matchType)
                {
                    case RegexMatchType.Url:
                        {
                            string url = m.Value;
                            // The scheme is added only to the href; the visible text keeps what
                            // the user typed.
                            if (!m.Groups["proto"].Success)
                                url = "http://" + url;
                            // The Uri constructor works here as a check only. A string it rejects
                            // is returned unchanged instead of linked.
                            try {
                                new Uri(url);
                            }
                            catch (UriFormatException) {
                                return m.Value;
                            }
                            // Placeholder {0} is the href, {1} the visible text, and {2} the
                            // URL-encoded address passed to velneTia_OpenWindow. Returning false
                            // from onclick cancels the anchor's own navigation whenever the script
                            // runs.
                            return String.Format("<a href='{0}' onclick='velneTia_OpenWindow(\"{2}\"); return false;' target='_blank'>{1}</a>", url, m.Value, HttpUtility.UrlEncode(url));
                        }
                    case RegexMatchType.Email:
                        return String.Format("<a href='mailto:{0}'>{0}</a>", m.Value);
                    default:
                        return m.Value;
                }
            });
            // "h:mm" is a 12-hour clock with no AM/PM, so 14:05 shows as "2:05". The mine flag
            // picks the sender or receiver CSS classes.
            return String.Format("<div class='{0}'><span class='{3}'>[{2}]</span>&nbsp;{1}</div>", mine ? "VelneTia_MyMessage" : "VelneTia_OtherMessage", message, messageDateTime.ToString("h:mm"), mine ? "VelneTia_MyMessage_TimeStamp" : "VelneTia_OtherMessage_TimeStamp");
        }
        /// <summary>
        /// Formats a line of operator-to-operator chat. Unlike FormatMessage it does no linkifying,
        /// and it shows the HTML-encoded sender name before the text.
        /// </summary>
        static string FormatOperatorChatMessage(ChatLine chatLine, bool mine)
        {
            string message = chatLine.Text;
            message = HttpUtility.HtmlEncode(message).Replace("\r\n", "<br />");

            return String.Format("<div class='{0}'><span class='{3}'>[{2}]</span>&nbsp;{4}: {1}</div>", mine ? "VelneTia_MyOperatorMessage" : "VelneTia_OtherOperatorMessage", message, chatLine.DateTime.ToString("h:mm"), mine ? "VelneTia_MyOperatorMessage_TimeStamp" : "VelneTia_OtherOperatorMessage_TimeStamp", HttpUtility.HtmlEncode(chatLine.Name));
        }
        /// <summary>
        /// Builds the license warning line. Callers test IsExpired first, so an expired trial shows
        /// the expiry text even when the file is also invalid.
        /// </summary>
        static string AddInvalidMessage(bool expired)
        {
            return String.Format("<div style='color: black; background-color: #FFCCCC; font-weight: bold; padding: 6px 2px 6px 2px; border: solid 1px #ddd;'>{0}</div>", expired ? "Trial version expired." : "License file invalid or not found!");
        }
        /// <summary>
        /// Looks up the visitor's chat under the session key "CurrentChat_" plus cid, and returns
        /// it only if its ChatId also equals cid, ignoring case. Otherwise it returns null.
        /// </summary>
        Chat GetUserChat(string cid)
        {
            Chat chat = Session["CurrentChat_" + cid] as Chat;
            if (chat != null && chat.ChatId.Equals(cid, StringComparison.OrdinalIgnoreCase))
                return chat;
            return null;
        }
        /// <summary>
        /// Utils.GetChat also reports the chat's state. Only a chat in the Current state is
        /// returned, so pending or ended chats give null.
        /// </summary>
        static Chat GetCurrentChat(string cid, string aid)
        {
            ChatType chatType;
            Chat chat = Utils.GetChat(cid, aid, out chatType);
            if (chat != null && chatType == ChatType.Current)
                return chat;
            return null;
        }

        /// <summary>
        /// Posts a chat line from either side. An empty oid means the caller is the visitor and the
        /// chat is found through the session. Otherwise the caller is an operator and the chat must
        /// be Current.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public ChatResponse VelneTia_Chat(string cid, string oid, string chatText)
        {
            Chat chat = null;
            if (String.IsNullOrEmpty(oid))
                chat = GetUserChat(cid);
            else
                chat = GetCurrentChat(cid, oid);
            if (chat == null)
                throw new VelneTiaException("Chat not found.");

            // The line counts as the operator's only when oid equals the chat's OperatorId,
            // ignoring case. Every other caller posts under RequestorName.
            bool mine = !String.IsNullOrEmpty(oid) && chat.OperatorId.Equals(oid, StringComparison.OrdinalIgnoreCase);
            // Line endings are normalized to CRLF, which FormatMessage turns into <br />. For
            // example, "a\nb" becomes "a\r\nb".
            chatText = chatText.Replace("\n", "\r\n");
            // In operator text, a doubled bracket is collapsed, so "[[x]" is stored as "[x]".
            if (mine)
                chatText = chatText.Replace("[[", "[");
            ChatLine chatLine = new ChatLine(mine ? chat.GetCurrentOperator() : chat.RequestorName, chatText, mine);
            // The lock matters because VelneTiaPoll and OperatorPoll read ChatLines under the same
            // lock.
            lock (chat)
            {
                chat.ChatLines.Add(chatLine);
            }
            // The sender's own copy is always formatted with the "mine" classes, whichever side
            // sent it.
            string html = FormatMessage(chatLine.Text, chatLine.DateTime, true);
            if (_licenseKey.IsExpired)
                html += AddInvalidMessage(true);
            else if (!_licenseKey.IsValid || !_licenseKey.LicenseFileFound)
                html += AddInvalidMessage(false);
            return new ChatResponse(html);
        }
        /// <summary>
        /// Posts a line to the operators' shared chat under the logged-in name and returns the
        /// sender's own formatted copy.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string OperatorChat(string chatText)
        {
            if (Session["UserName"] == null)
                throw new VelneTiaException("You must be logged in.");

            ChatLine chatLine = Utils.OperatorChat(chatText, Session["UserName"].ToString());
            return FormatOperatorChatMessage(chatLine, true);
        }
        /// <summary>
        /// Logs the operator out of the monitor before abandoning the session, because the name is
        /// read from that session.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public void LogoutOperator()
        {
            if (Session["UserName"] == null)
                throw new VelneTiaException("You must be logged in.");

            _monitor.OperatorLogout(Session["UserName"].ToString());
            Session.Abandon();
        }
        /// <summary>
        /// Removes a shortcut by hotkey. Any logged-in operator may call it.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool DeleteShortcut(string hotkey)
        {
            if (Session["UserName"] == null)
                throw new VelneTiaException("You must be logged in.");

            Settings.DeleteShortcut(hotkey);
            return true;
        }
        /// <summary>
        /// Adds a shortcut, or in edit mode replaces the one stored under oldHotkey. Settings does
        /// the storage.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool AddEditShortcut(string hotkey, string text, bool isEditMode, string oldHotkey)
        {
            if (Session["UserName"] == null)
                throw new VelneTiaException("You must be logged in.");

            Settings.AddEditShortcut(hotkey, text, isEditMode, oldHotkey);
            return true;
        }
        /// <summary>
        /// Sends a chat the operator holds back to the queue with a new question. Only a chat in
        /// the Current state can be requeued; VelneTiaPoll then reports Requeued to the visitor.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool RequeueChat(string cid, string oid, string newQuestion)
        {
            if (Session["UserName"] == null)
                throw new VelneTiaException("You must be logged in.");

            ChatType chatType;
            Chat chat = Utils.GetChat(cid, oid, out chatType);
            if (chat == null || chatType != ChatType.Current)
                throw new VelneTiaException("Chat was not found.");
            lock (chat) {
                Utils.RequeueChat(chat, newQuestion);
            }

            return true;
        }
        /// <summary>
        /// Marks the named operator as away, which need not be the caller. The current-chats tree
        /// offers this for other operators.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool SetOperatorAway(string operatorName)
        {
            if (Session["UserName"] == null)
                throw new VelneTiaException("You must be logged in.");

            _monitor.ChangeOperatorStatus(operatorName, true);
            return true;
        }
        /// <summary>
        /// Lets a logged-in operator take a waiting chat. Only a chat in the Pending state
        /// qualifies.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public JoinChatResponse JoinChat(string cid, string aid)
        {
            if (Session["UserName"] == null)
                throw new VelneTiaException("You must be logged in to join a chat.");

            ChatType chatType;
            Chat chat = Utils.GetChat(cid, aid, out chatType);
            if (chat == null || chatType != ChatType.Pending)
                throw new VelneTiaException("Chat was not found.");
            lock (chat)
            {
                // This check is repeated under the lock so that when two operators join at once,
                // the second finds OperatorJoined already set and is refused.
                if (chat.OperatorJoined)
                    throw new VelneTiaException("Chat was not found.");

                Utils.JoinChat(chat, Session["UserName"].ToString());
            }
            // A requeued chat shows its new question in place of the original subject.
            return new JoinChatResponse(!String.IsNullOrEmpty(chat.RequeueMessage) ? chat.RequeueMessage : chat.ChatSubject, chat.RequestorName, chat.ChatId, chat.OperatorId);
        }
        /// <summary>
        /// Calls the single-argument overload for the caller's own name, unlike SetOperatorAway,
        /// which names another operator.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public bool ChangeStatus()
        {
            if (Session["UserName"] == null)
                throw new VelneTiaException("You must be logged in.");

            _monitor.ChangeOperatorStatus(Session["UserName"].ToString());
            return true;
        }
        /// <summary>
        /// Operator-side poll. It checks the operator in, returns new lines and leaving notices for
        /// the operator's chats, applies the typing flags the client sends, and returns only the
        /// dashboard panels whose HTML changed since this session last received them.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public OperatorPollResponse OperatorPoll(OperatorPollChats[] currentOperatorChats)
        {
            if (Session["UserName"] == null) {
                throw new VelneTiaException("You must be logged in.");
            }

            DateTime lastCheck;
            // The time returned through lastCheck is later passed to GetUnreadOperatorChats to
            // find operator-chat lines posted since then.
            _monitor.OperatorCheckin(Session["UserName"].ToString(), false, out lastCheck);
            List<Chat> allChats = Utils.GetCurrentChats();
            List<Chat> myChats = new List<Chat>(allChats.Count);
            // Keeps chats held by this operator, found by a case-sensitive name match, unless the
            // visitor abandoned the chat and the operator has already been told.
            foreach (var chat in allChats)
            {
                if (!chat.ChatAbandonedByUser || (chat.ChatAbandonedByUser && !chat.AbandonMessageSeen))
                {
                    if (chat.GetCurrentOperator().Equals(Session["UserName"].ToString(), StringComparison.CurrentCulture))
                        myChats.Add(chat);
                }
            }
            OperatorPollResponse pollResponse = new OperatorPollResponse();
            List<OperatorChat> operatorChats = new List<OperatorChat>(myChats.Count);
            foreach (var chat in myChats)
            {
                ChatType chatType;
                // Each chat is fetched again and checked to still be Current before it is used
                // under its lock.
                Chat c = Utils.GetChat(chat.ChatId, chat.OperatorId, out chatType);
                if (c != null && chatType == ChatType.Current)
                {
                    OperatorChat operatorChat = null;
                    lock (c)
                    {
                        List<string> newChatLinesHtmlList = null;
                        // New lines are fetched while the chat is live, and once more after the
                        // visitor ended or abandoned it, so its last lines arrive with the leaving
                        // notice. Otherwise the line array is sent as null.
                        if ((!c.ChatAbandonedByUser && !c.ChatEndedByUser) || ((c.ChatEndedByUser || c.ChatAbandonedByUser) && !c.AbandonMessageSeen))
                        {
                            List<ChatLine> newChatLinesList = c.GetNewChatLines(true);
                            newChatLinesHtmlList = newChatLinesList.ConvertAll<string>(line => FormatMessage(line.Text, line.DateTime, false));
                            if (newChatLinesHtmlList.Count > 0)
                            {
                                if (_licenseKey.IsExpired)
                                    newChatLinesHtmlList.Add(AddInvalidMessage(true));
                                else if (!_licenseKey.IsValid || !_licenseKey.LicenseFileFound)
                                    newChatLinesHtmlList.Add(AddInvalidMessage(false));
                            }
                        }
                        c.OperatorLastPoll = DateTime.Now;
                        // The client lists each open chat with its typing state. A chat it didn't
                        // list leaves OperatorTyping unchanged.
                        OperatorPollChats operatorChatPoll = Array.Find(currentOperatorChats, delegate(OperatorPollChats ch) { return ch.ChatId.Equals(c.ChatId, StringComparison.OrdinalIgnoreCase); });
                        if (operatorChatPoll != null)
                            c.OperatorTyping = operatorChatPoll.IsTyping;
                        operatorChat = new OperatorChat(c.ChatId, c.OperatorId, newChatLinesHtmlList != null ? newChatLinesHtmlList.ToArray() : null, c.ChatSubject);
                        operatorChat.UserTyping = c.UserTyping;
                        operatorChat.UserName = !String.IsNullOrEmpty(c.RequestorName) ? c.RequestorName : "User";
                        // The leaving notice is sent only once: setting AbandonMessageSeen marks
                        // it as delivered. For abandoned chats, the filter above then drops the
                        // chat from later polls.
                        if (c.ChatEndedByUser || c.ChatAbandonedByUser)
                        {
                            if (!c.AbandonMessageSeen)
                            {
                                operatorChat.StatusMessage = FormatStatusMessage(String.Format("{0} has left the chat.", !String.IsNullOrEmpty(c.RequestorName) ? HttpUtility.HtmlEncode(c.RequestorName) : "The user"));
                                operatorChat.ChatEnded = true;
                                c.AbandonMessageSeen = true;
                            }
                        }
                    }
                    operatorChats.Add(operatorChat);
                }
            }
            pollResponse.OperatorChats = operatorChats.ToArray();
            // Each panel is rendered in full, and its string hash is compared with the one saved
            // in the session. If they match, the panel is sent as an empty string and its Changed
            // flag is false. On the first poll nothing is saved, so the comparison is with 0 and
            // almost any hash counts as a change.
            int oldPendingHashCode = Session["OldPendingHash"] != null ? (int)Session["OldPendingHash"] : 0;
            int numPendingChats;
            // numPendingChats is always returned, even when the pending grid itself is unchanged
            // and not sent.
            string pendingGridView = CreatePendingChatsGrid(out numPendingChats);
            int pendingHashCode = pendingGridView.GetHashCode();
            pollResponse.NumPendingChats = numPendingChats;
            pollResponse.PendingChatsChanged = oldPendingHashCode != pendingHashCode;
            pollResponse.PendingChats = pollResponse.PendingChatsChanged ? pendingGridView : string.Empty;
            if (pollResponse.PendingChatsChanged)
                Session["OldPendingHash"] = pendingHashCode;

            int oldCurrentHashCode = Session["OldCurrentHash"] != null ? (int)Session["OldCurrentHash"] : 0;
            // This is an instance call because the tree reads Session to find the caller.
            string currentGridView = CreateCurrentChatsTree();
            int currentHashCode = currentGridView.GetHashCode();
            pollResponse.CurrentChatsChanged = oldCurrentHashCode != currentHashCode;
            pollResponse.CurrentChats = pollResponse.CurrentChatsChanged ? currentGridView : string.Empty;
            if(pollResponse.CurrentChatsChanged)
                Session["OldCurrentHash"] = currentHashCode;

            int oldEndedHashCode = Session["OldEndedHash"] != null ? (int)Session["OldEndedHash"] : 0;
            string endedGridView = CreateEndedChatsGrid();
            int endedHashCode = endedGridView.GetHashCode();
            pollResponse.EndedChatsChanged = oldEndedHashCode != endedHashCode;
            pollResponse.EndedChats = pollResponse.EndedChatsChanged ? endedGridView : string.Empty;
            if (pollResponse.EndedChatsChanged)
                Session["OldEndedHash"] = endedHashCode;

            int oldAbandonedHashCode = Session["OldAbandonedHash"] != null ? (int)Session["OldAbandonedHash"] : 0;
            string abandonedGridView = CreateAbandonedChatsGrid();
            int abandonedHashCode = abandonedGridView.GetHashCode();
            pollResponse.AbandonedChatsChanged = oldAbandonedHashCode != abandonedHashCode;
            pollResponse.AbandonedChats = pollResponse.AbandonedChatsChanged ? abandonedGridView : string.Empty;
            if (pollResponse.AbandonedChatsChanged)
                Session["OldAbandonedHash"] = abandonedHashCode;

            int oldReferringHashCode = Session["OldReferringHash"] != null ? (int)Session["OldReferringHash"] : 0;
            string referringGridView = CreateReferringUrlsGrid();
            int referringHashCode = referringGridView.GetHashCode();
            pollResponse.ReferringUrlsChanged = oldReferringHashCode != referringHashCode;
            pollResponse.ReferringUrls = pollResponse.ReferringUrlsChanged ? referringGridView : string.Empty;
            if (pollResponse.ReferringUrlsChanged)
                Session["OldReferringHash"] = referringHashCode;

            int oldShortcutsHashCode = Session["OldShortcutsHash"] != null ? (int)Session["OldShortcutsHash"] : 0;
            string shortcutsGridView = CreateShortcutsGrid();
            // The permission notice is appended before hashing, so a change in config permissions
            // also changes the hash and resends the panel.
            if (!_settings.HasConfigPermissions)
                shortcutsGridView += "<div class='VelneTia_Operator_ShortcutsMessage'>To allow shortcut management through the operator console, please give the ASPNET user (or the user this web site is running as) write permissions to the velnetia.config file.</div>";
            int shortcutsHashCode = shortcutsGridView.GetHashCode();
            pollResponse.ShortcutsChanged = oldShortcutsHashCode != shortcutsHashCode;
            pollResponse.Shortcuts = pollResponse.ShortcutsChanged ? shortcutsGridView : string.Empty;
            if (pollResponse.ShortcutsChanged)
            {
                // The shortcut objects are sent only along with a changed grid, alongside its
                // HTML.
                pollResponse.ShortcutsObj = _settings.Shortcuts.ToArray();
                Session["OldShortcutsHash"] = shortcutsHashCode;
            }

            // Tells the client whether this operator is away.
            pollResponse.SetAway = _monitor.IsOperatorAway(Session["UserName"].ToString());

            // Unread operator-chat lines are sent only when there is at least one; otherwise
            // OperatorChatLines stays unset.
            List<ChatLine> newOperatorChatLines = Utils.GetUnreadOperatorChats(Session["UserName"].ToString(), lastCheck);
            if (newOperatorChatLines != null && newOperatorChatLines.Count > 0)
            {
                pollResponse.OperatorChatLines = newOperatorChatLines.ConvertAll<string>(line => FormatOperatorChatMessage(line, false)).ToArray();
            }
            return pollResponse;
        }

        /// <summary>
        /// Renders the shortcut list. Edit and delete columns are added only when the config file
        /// is writable.
        /// </summary>
        static string CreateShortcutsGrid()
        {
            using (GridView gv = CreateGridView("shortcutsGridView", "You have no shortcuts defined."))
            {
                gv.CssClass = "VelneTia_ShortcutsGrid";
                ButtonField hotkeyColumn = new ButtonField() { ButtonType = ButtonType.Link, CommandName = "InsertHotkey", HeaderText = "Hotkey" };
                hotkeyColumn.ControlStyle.CssClass = "VelneTia_Grid_Link";
                gv.Columns.Add(hotkeyColumn);
                gv.Columns.Add(CreateBoundField("Text", "Text"));
                if (_settings.HasConfigPermissions)
                {
                    ButtonField editColumn = new ButtonField() { ButtonType = ButtonType.Image, ImageUrl = "../images/edit.png", Text = "Edit", CommandName = "Edit", HeaderText = string.Empty };
                    editColumn.ControlStyle.CssClass = "VelneTia_Grid_CommandImage";
                    gv.Columns.Add(editColumn);
                    ButtonField deleteColumn = new ButtonField() { ButtonType = ButtonType.Image, ImageUrl = "../images/delete2.png", Text = "Delete", CommandName = "Delete", HeaderText = string.Empty };
                    deleteColumn.ControlStyle.CssClass = "VelneTia_Grid_CommandImage";
                    gv.Columns.Add(deleteColumn);
                }
                // Row handlers wire each button to a client-side function and return false, so no
                // postback happens.
                gv.RowDataBound += (sender, e) =>
                {
                    if (e.Row.RowType != DataControlRowType.DataRow)
                        return;

                    Shortcut s = (Shortcut)e.Row.DataItem;
                    // Column 0 is the hotkey ButtonField; with ButtonType.Link its control is a
                    // LinkButton.
                    var linkButton = (LinkButton)e.Row.Cells[0].Controls[0];
                    linkButton.Text = String.Format("[{0}]", s.Hotkey);
                    linkButton.OnClientClick = String.Format("velneTia_Operator_ShortcutClick('{0}'); return false;", s.Hotkey);
                    if (_settings.HasConfigPermissions)
                    {
                        // Counting from the end relies on edit and delete being the last two
                        // columns, which holds only in the branch that added them.
                        ImageButton editButton = (ImageButton)e.Row.Cells[gv.Columns.Count - 2].Controls[0];
                        editButton.OnClientClick = String.Format("velneTia_EditShortcut('{0}'); return false;", s.Hotkey);
                        ImageButton deleteButton = (ImageButton)e.Row.Cells[gv.Columns.Count - 1].Controls[0];
                        deleteButton.OnClientClick = String.Format("velneTia_DeleteShortcut('{0}'); return false;", s.Hotkey);
                    }
                };

                gv.DataSource = _settings.Shortcuts;
                gv.DataBind();
                return RenderWebControl(gv);
            }
        }
        /// <summary>
        /// Renders the waiting-chats grid and returns the number of chats it holds through
        /// numPendingChats.
        /// </summary>
        static string CreatePendingChatsGrid(out int numPendingChats)
        {
            using (GridView gv = CreateGridView("chatsWaitingGridView", "There are no chats waiting."))
            {
                gv.Columns.Add(CreateBoundField("RequestedDate", "Date"));
                // The requestor column is shown only when visitors must give their details.
                if (_settings.RequireUserInformation)
                    gv.Columns.Add(CreateBoundField("RequestorName", "Requestor"));
                TemplateField templateField = new TemplateField();
                templateField.HeaderText = "Subject";
                // The subject is rendered through AddTemplateToGridView, not a BoundField.
                templateField.ItemTemplate = new AddTemplateToGridView(ListItemType.Item, "ChatSubject");
                gv.Columns.Add(templateField);
                ButtonField joinColumn = new ButtonField() { ButtonType = ButtonType.Link, Text = "Join", CommandName = "Join", HeaderText = string.Empty };
                joinColumn.ControlStyle.CssClass = "VelneTia_Grid_Link";
                gv.Columns.Add(joinColumn);

                gv.RowDataBound += (sender, e) =>
                {
                    if (e.Row.RowType != DataControlRowType.DataRow)
                        return;

                    // The Join button is the last column. Its click passes ChatId and OperatorId
                    // to velneTia_JoinChat, which leads to JoinChat.
                    var linkButton = (LinkButton)e.Row.Cells[gv.Columns.Count - 1].Controls[0];
                    Chat chat = (Chat)e.Row.DataItem;
                    linkButton.OnClientClick = String.Format("velneTia_JoinChat('{0}', '{1}'); return false;", chat.ChatId, chat.OperatorId);
                };

                List<Chat> pendingChats = Utils.GetPendingChats();
                gv.DataSource = pendingChats;
                numPendingChats = pendingChats.Count;
                gv.DataBind();
                return RenderWebControl(gv);
            }
        }
        /// <summary>
        /// Builds a tree with one node per logged-in operator, and under each a child per current
        /// chat whose current operator has that name.
        /// </summary>
        string CreateCurrentChatsTree()
        {
            List<OperatorInfo> operators = _monitor.GetLoggedInOperators();
            List<Chat> currentChats = Utils.GetCurrentChats();
            using (TreeView tree = new TreeView())
            {
                tree.ID = "operatorsTreeview";
                tree.SkipLinkText = string.Empty;
                tree.ShowLines = false;
                tree.ShowCheckBoxes = TreeNodeTypes.None;
                tree.ShowExpandCollapse = false;
                tree.EnableViewState = false;
                tree.NodeStyle.CssClass = "VelneTia_Treeview_Node";
                // The page also supplies ClientScript.GetWebResourceUrl for the embedded dot and
                // message images.
                using (Page p = new Page())
                {
                    // The tree asks its page for its node images when it renders.
                    tree.Page = p;
                    foreach (OperatorInfo info in operators)
                    {
                        List<Chat> activeChats = currentChats.FindAll(c => c.GetCurrentOperator() == info.UserName);
                        TreeNode node = new TreeNode();
                        string text = string.Empty;
                        string operatorLink = String.Format("&nbsp;<span>{0}</span>", info.UserName);
                        // An away operator gets an orange dot and the calling operator a green
                        // one, neither clickable. Every other operator gets a green dot and a name
                        // that set them away when clicked.
                        if (info.Away || info.UserName.Equals(Session["UserName"].ToString(), StringComparison.CurrentCulture))
                            text = String.Format("<img align='top' src='{0}' style='border-width: 0pt' />{1}", p.ClientScript.GetWebResourceUrl(GetType(), info.Away ? "VelneTia.images.orange-dot.png" : "VelneTia.images.green-dot.png"), operatorLink);
                        else
                        {
                            // Apostrophes in the name are escaped because it sits inside a
                            // single-quoted JavaScript string.
                            operatorLink = String.Format("&nbsp;<span title='Click to set this operator as away' onclick=\"velneTia_Operator_SetOperatorAway('{1}');\" onmouseover='velneTia_Operator_NameHover(this, false);' onmouseout='velneTia_Operator_NameHover(this, true);'>{0}</span>", info.UserName, info.UserName.Replace("'", "\\'"));
                            text = String.Format("<img align='top' onclick=\"velneTia_Operator_SetOperatorAway('{2}');\" src='{0}' style='border-width: 0pt' title='Set this operator as away' alt='Click to set this operator as away' />{1}", p.ClientScript.GetWebResourceUrl(GetType(), "VelneTia.images.green-dot.png"), operatorLink, info.UserName.Replace("'", "\\'"));
                        }
                        node.Text = text;
                        node.SelectAction = TreeNodeSelectAction.None;
                        foreach (Chat chat in activeChats)
                        {
                            TreeNode requestor = new TreeNode();
                            // Minutes are truncated and a zero is shown as 1. For example, 30
                            // seconds shows "1 minute" and 125 seconds shows "2 minutes".
                            int minsSince = (int)DateTime.Now.Subtract(chat.RequestedDate).TotalMinutes;
                            if (minsSince == 0)
                                minsSince = 1;
                            // Visitor name and subject are HTML-encoded because the node text is
                            // emitted as HTML.
                            if (_settings.RequireUserInformation)
                                requestor.Text = String.Format("...chatting with {0} ({1}) for {2} minute{3}", HttpUtility.HtmlEncode(chat.RequestorName), HttpUtility.HtmlEncode(chat.ChatSubject), minsSince, minsSince > 1 ? "s" : string.Empty);
                            else
                                requestor.Text = String.Format("...chatting for {0} minute{1}", minsSince, minsSince > 1 ? "s" : string.Empty);
                            requestor.ImageUrl = p.ClientScript.GetWebResourceUrl(GetType(), "VelneTia.images.message.png");
                            requestor.SelectAction = TreeNodeSelectAction.None;
                            node.ChildNodes.Add(requestor);
                        }
                        node.ExpandAll();
                        tree.Nodes.Add(node);
                    }
                    tree.ExpandAll();
                    return RenderWebControl(tree);
                }
            }
        }
        /// <summary>
        /// Renders completed chats, each with a Transcript link.
        /// </summary>
        static string CreateEndedChatsGrid()
        {
            using (GridView gv = CreateGridView("chatsWaitingGridView", "There are no completed chats."))
            {
                gv.Columns.Add(CreateBoundField("RequestedDate", "Date"));
                if (_settings.RequireUserInformation)
                {
                    gv.Columns.Add(CreateBoundField("RequestorName", "Requestor"));
                    gv.Columns.Add(CreateBoundField("ChatSubject", "Subject"));
                }
                gv.Columns.Add(CreateBoundField("LastOperator", "Operator"));
                gv.Columns.Add(CreateBoundField("EndedDate", "Completed Date"));
                // The rating column is added only when visitors are allowed to rate chats.
                if (_settings.AllowUserRating)
                {
                    TemplateField templateField = new TemplateField();
                    templateField.HeaderText = "Rating";
                    templateField.ItemTemplate = new AddTemplateToGridView(ListItemType.Item, "ChatRating");
                    gv.Columns.Add(templateField);
                }
                ButtonField viewColumn = new ButtonField() { ButtonType = ButtonType.Link, Text = "Transcript", CommandName = "Transcript", HeaderText = string.Empty };
                viewColumn.ControlStyle.CssClass = "VelneTia_Grid_Link";
                gv.Columns.Add(viewColumn);

                gv.RowDataBound += (sender, e) =>
                {
                    if (e.Row.RowType != DataControlRowType.DataRow)
                        return;

                    // The Transcript button is the last column. Its click passes the chat id and
                    // an empty second argument.
                    var linkButton = (LinkButton)e.Row.Cells[gv.Columns.Count - 1].Controls[0];
                    Chat chat = (Chat)e.Row.DataItem;
                    linkButton.OnClientClick = String.Format("velneTia_ViewChatTranscript('{0}', '{1}'); return false;", chat.ChatId, "");
                };

                List<Chat> endedChats = Utils.GetEndedChats();
                gv.DataSource = endedChats;
                gv.DataBind();
                return RenderWebControl(gv);
            }
        }
        /// <summary>
        /// Renders the referring-URL counts from Utils.GetRefererData as Url and Count columns.
        /// </summary>
        static string CreateReferringUrlsGrid()
        {
            using (GridView gv = CreateGridView("referringUrlsGridView", "There are no chats."))
            {
                gv.Columns.Add(CreateBoundField("Url", "Url"));
                gv.Columns.Add(CreateBoundField("Count", "Count"));

                gv.DataSource = Utils.GetRefererData();
                gv.DataBind();
                return RenderWebControl(gv);
            }
        }
        /// <summary>
        /// Renders abandoned chats with the time they were abandoned. Name and subject appear only
        /// when visitor details are required.
        /// </summary>
        static string CreateAbandonedChatsGrid()
        {
            using (GridView gv = CreateGridView("chatsAbandonedGridView", "There are no abandoned chats."))
            {
                gv.Columns.Add(CreateBoundField("RequestedDate", "Date"));
                if (_settings.RequireUserInformation)
                {
                    gv.Columns.Add(CreateBoundField("RequestorName", "Requestor"));
                    gv.Columns.Add(CreateBoundField("ChatSubject", "Subject"));
                }
                gv.Columns.Add(CreateBoundField("AbandonedDateTime", "Abandoned Date"));

                var abandonedChats = Utils.GetAbandonedChats();
                gv.DataSource = abandonedChats;
                gv.DataBind();
                return RenderWebControl(gv);
            }
        }
        /// <summary>
        /// Bound column with no format string.
        /// </summary>
        static BoundField CreateBoundField(string dataField, string headerText)
        {
            return CreateBoundField(dataField, headerText, null);
        }
        /// <summary>
        /// A format string is applied only when it is non-empty, so null and "" both leave the
        /// default formatting.
        /// </summary>
        static BoundField CreateBoundField(string dataField, string headerText, string formatString)
        {
            BoundField bf = new BoundField();
            bf.DataField = dataField;
            bf.HeaderText = headerText;
            if (!String.IsNullOrEmpty(formatString))
                bf.DataFormatString = formatString;
            return bf;
        }
        /// <summary>
        /// Common grid settings. Columns are defined by hand, paging and sorting are off, and view
        /// state is off because each grid is rendered to a string once and thrown away.
        /// </summary>
        static GridView CreateGridView(string id, string emptyText)
        {
            return new GridView()
            {
                ID = id,
                AlternatingRowStyle = { CssClass = "VelneTia_Grid_AltRow" },
                RowStyle = { CssClass = "VelneTia_Grid_Row" },
                CssClass = "VelneTia_Grid",
                HeaderStyle = { CssClass = "VelneTia_Grid_HeaderRow" },
                EmptyDataText = emptyText,
                AutoGenerateColumns = false,
                PageSize = 200,
                AllowPaging = false,
                AllowSorting = false,
                EnableViewState = false,
                ShowFooter = false
            };
        }
        /// <summary>
        /// Renders a control to an HTML string outside any page request. The writers are disposed
        /// before the builder is read, so any buffered output is flushed into it first.
        /// </summary>
        static string RenderWebControl(WebControl control)
        {
            StringBuilder sb = new StringBuilder();
            using (StringWriter sw = new StringWriter(sb))
            {
                using (HtmlTextWriter tw = new HtmlTextWriter(sw))
                {
                    control.RenderControl(tw);
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// Lets a logged-in operator end a chat in the Current state and email its log.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string EndChat(string cid, string aid)
        {
            if (Session["UserName"] == null)
                throw new VelneTiaException("You do not have permission to do that.");

            Chat chat = GetCurrentChat(cid, aid);
            if (chat == null)
                throw new VelneTiaException("Chat not found.");
            // Ending and emailing share one lock, and VelneTia_Chat adds lines under the same
            // lock, so no line can arrive between the two steps.
            lock (chat) {
                Utils.EndChat(chat);
                Utils.EmailChatLog(chat);
            }

            return "You have ended this chat.";
        }
        /// <summary>
        /// Checks run in order: empty name, password, name already in use, then the license's
        /// operator limit. Only the first failure is reported.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public LoginResult LoginOperator(string username, string password)
        {
            LoginResult r = new LoginResult();
            if (String.IsNullOrEmpty(username))
            {
                r.ErrorMessage = "Please enter a valid operator name.";
            }
            else if (password.Equals(_settings.OperatorPassword, StringComparison.CurrentCulture))
            {
                if (!_monitor.OperatorLoggedIn(username))
                {
                    // The limit counts operators already logged in. With OperatorLimit 2 and two
                    // logged in, a third is refused.
                    if (_monitor.GetLoggedInOperators().Count >= _licenseKey.OperatorLimit)
                    {
                        r.ErrorMessage = "There are too many operators logged in currently for your license. Please try again later.";
                    }
                    else
                    {
                        r.Success = true;
                        // Session["UserName"] is the marker every operator method checks before
                        // doing anything.
                        Session["UserName"] = username;
                        DateTime lastCheck;
                        _monitor.OperatorCheckin(username, true, out lastCheck);
                    }
                }
                else
                {
                    r.ErrorMessage = "The login name you entered was already in use.";
                }
            }
            else
            {
                r.ErrorMessage = "The password you entered was incorrect.";
            }
            return r;
        }

        /// <summary>
        /// Sends the summary email built from the operator list and the monitor's last-sent time,
        /// using the SummaryEmail resource.
        /// </summary>
        [Conditional("DEBUG")]
        [WebMethod(EnableSession = true)]
        public void GenerateStatsEmail()
        {
            if (Session["UserName"] == null)
                throw new VelneTiaException("You must be logged in.");

            Utils.SendSummaryEmail(_monitor.LastStatsSentDateTime, _monitor.GetOperators(), resources.SummaryEmail);
        }
    }
}
