/*
 * Plain data holders exchanged between the chat pages and their pollers: a login result, poll
 * responses for operators and for the chat requester, chat line wrappers and join details. They
 * hold no logic beyond constructors that copy their arguments. The exception is JoinChatResponse,
 * which HTML-encodes its display text.
 */
using System;
using System.Web;
using System.Web.Security;

namespace VelneTia
{
    public sealed class LoginResult
    {
        public bool Success;
        public string ErrorMessage;
    }

    public sealed class OperatorPollResponse
    {
        /// <summary>
        /// Per-chat updates returned to a polling operator.
        /// </summary>
        public OperatorChat[] OperatorChats;
        /// <summary>
        /// Fields come in pairs of a Changed flag and a string for each chat list, referrer list
        /// and shortcut list.
        /// </summary>
        public bool PendingChatsChanged;
        public string PendingChats;
        public bool CurrentChatsChanged;
        public string CurrentChats;
        public bool EndedChatsChanged;
        public string EndedChats;
        public bool AbandonedChatsChanged;
        public string AbandonedChats;
        public bool ReferringUrlsChanged;
        public string ReferringUrls;
        public bool ShortcutsChanged;
        public string Shortcuts;
        /// <summary>
        /// Shortcuts are carried both as the string above and as objects.
        /// </summary>
        public DataLayer.Shortcut[] ShortcutsObj;
        public int NumPendingChats;
        public bool SetAway;
        public string[] OperatorChatLines;
    }

    public sealed class ChatResponse
    {
        public string ChatLine;

        public ChatResponse(string chatLine)
        {
            ChatLine = chatLine;
        }
    }

    public sealed class OperatorChat
    {
        public string ChatId;
        public string OperatorId;
        public string[] NewChatLines;
        public bool ChatEnded;
        public bool UserTyping;

        /// <summary>
        /// Default to empty strings so callers that never set them still send no null.
        /// </summary>
        public string StatusMessage = String.Empty;
        public string UserName = String.Empty;

        public string Subject;

        public OperatorChat(string chatId, string operatorId, string[] newChatLines, string subject)
        {
            ChatId = chatId;
            OperatorId = operatorId;
            NewChatLines = newChatLines;
            Subject = subject;
        }
    }

    public sealed class JoinChatResponse
    {
        public string Subject;
        public string Requestor;

        public string cid;
        public string oid;

        public JoinChatResponse(string subject, string name, string chatId, string operatorId)
        {
            // Subject and requester name are HTML-encoded here, so consumers receive display-ready
            // text, while the ids are kept as given.
            Subject = HttpUtility.HtmlEncode(subject);
            Requestor = HttpUtility.HtmlEncode(name);

            cid = chatId;
            oid = operatorId;
        }
    }

    public sealed class OperatorPollChats
    {
        public string ChatId;
        public bool IsTyping;
    }

    public sealed class VelneTiaPollResponse
    {
        public bool OperatorJoined;
        public bool ChatClosed;
        public bool OperatorTyping;
        public bool UserWaiting;
        public bool Requeued;
        /// <summary>
        /// Defaults give a response with no nulls when nothing changed.
        /// </summary>
        public string[] NewChatLines = new string[0];

        public string TopStatusMessage = String.Empty;
        public string BottomStatusMessage = String.Empty;
        public string OperatorName = String.Empty;
    }
}
