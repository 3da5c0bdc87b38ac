using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

using VelneTia.Plugins;

namespace VelneTia.DataLayer
{
  /// <summary>
  /// Contains details about a chat including requestor 
  /// infomation.
  /// </summary>
  [Serializable]
  public class Chat : ISerializable, IChatObject
  {
    /// <summary>
    /// Public default constructor.
    /// </summary>
    public Chat()
    { }

    /// <summary>
    /// Constructor that requires all information.
    /// </summary>
    /// <param name="requestorName">The name of the chat requestor.</param>
    /// <param name="requestorEmail">The email of the chat requestor.</param>
    /// <param name="subject">The subject line of the chat.</param>
    public Chat(string requestorName, string requestorEmail, string subject,
      string sessionId, string referer, string ipAddress)
      : this()
    {
      _requestorName = requestorName;
      _requestorEmail = requestorEmail;
      _chatSubject = subject;
      _sessionId = sessionId;
      // Referer and IP address are never left null, so transcript and serialization code can
      // append them without checks.
      _referer = referer ?? string.Empty;
      _ipAddress = ipAddress ?? string.Empty;
    }

    /// <summary>
    /// Creates a copy of a chat.
    /// </summary>
    /// <param name="otherChat"></param>
    public Chat(Chat otherChat)
    {
      _chatId = otherChat.ChatId;
      _sessionId = otherChat.SessionId;
      _operatorId = otherChat.OperatorId;
      _requestorName = otherChat.RequestorName;
      _requestorEmail = otherChat.RequestorEmail;
      _chatSubject = otherChat.ChatSubject;
      _requestedDate = otherChat.RequestedDate;
      _endedDate = otherChat.EndedDate;
      // The copy gets its own lists, so adding lines or operators to it leaves the source chat
      // unchanged. ChatOperator is a class, so each entry still refers to the same operator
      // objects as the source; ChatLine is a struct and is copied by value.
      _chatOperators = new List<ChatOperator>(otherChat.ChatOperators);
      _chatLines = new List<ChatLine>(otherChat.ChatLines);
      _referer = otherChat.Referer;
      _ipAddress = otherChat.IpAddress;
    }

    /// <summary>
    /// Each new chat gets a fresh GUID as its id; the copy and deserialization constructors
    /// overwrite it with the stored value.
    /// </summary>
    private string _chatId = Guid.NewGuid().ToString();

    /// <summary>
    /// The chat Id.
    /// </summary>
    public string ChatId
    {
      get { return _chatId; }
    }

    // For security reasons only people with the session cookie
    // can get a chat object from it's id.
    private string _sessionId;

    /// <summary>
    /// The user's session Id.
    /// </summary>
    public string SessionId
    {
      get { return _sessionId; }
    }

    /// <summary>
    /// The operator id is a second GUID, independent of ChatId.
    /// </summary>
    private string _operatorId = Guid.NewGuid().ToString();

    /// <summary>
    /// The operator Id.
    /// </summary>
    public string OperatorId
    {
      get { return _operatorId; }
    }

    private string _requestorName = string.Empty;

    /// <summary>
    /// The name of the user.
    /// </summary>
    public string RequestorName
    {
      get { return _requestorName; }
    }

    private string _requestorEmail = string.Empty;

    /// <summary>
    /// The email of the user.
    /// </summary>
    public string RequestorEmail
    {
      get { return _requestorEmail; }
      set { _requestorEmail = value; }
    }

    private string _chatSubject = string.Empty;

    /// <summary>
    /// The subjust for this chat.
    /// </summary>
    public string ChatSubject
    {
      get { return _chatSubject; }
    }

    /// <summary>
    /// RequestedDate is local time at construction, also for the default constructor.
    /// </summary>
    private DateTime _requestedDate = DateTime.Now;

    /// <summary>
    /// The chat requested date.
    /// </summary>
    public DateTime RequestedDate
    {
      get { return _requestedDate; }
    }

    /// <summary>
    /// EndedDate stays DateTime.MinValue until EndChat or the setter gives it a value.
    /// </summary>
    private DateTime _endedDate;

    /// <summary>
    /// The chat ended date.
    /// </summary>
    public DateTime EndedDate
    {
      get { return _endedDate; }
      set { _endedDate = value; }
    }

    private bool _operatorJoined = false;

    /// <summary>
    /// Returns whether an operator has joined the chat.
    /// </summary>
    public bool OperatorJoined
    {
      get { return _operatorJoined; }
      set { _operatorJoined = value; }
    }

    /// <summary>
    /// The last entry is treated as the current operator; earlier entries are operators who left or
    /// requeued the chat.
    /// </summary>
    private List<ChatOperator> _chatOperators = new List<ChatOperator>(5);

    /// <summary>
    /// The name of the last operator to join this chat.
    /// </summary>
    public string LastOperator
    {
      get
      {
        if (_chatOperators.Count == 0)
          return string.Empty;

        // Operators are appended in join order, so the last entry is the most recent joiner, even
        // if that operator has already left.
        return _chatOperators[_chatOperators.Count - 1].Name;
      }
    }

    /// <summary>
    /// All the operators that have helped this chat.
    /// </summary>
    public List<ChatOperator> ChatOperators
    {
      get { return _chatOperators; }
    }

    /// <summary>
    /// 100 is only the starting capacity; the list grows beyond it as needed.
    /// </summary>
    private List<ChatLine> _chatLines =
      new List<ChatLine>(100);

    /// <summary>
    /// The lines of conversation.
    /// </summary>
    public List<ChatLine> ChatLines
    {
      get { return _chatLines; }
    }

    /// <summary>
    /// The lines of conversation formatted for display.
    /// </summary>
    public List<string> ChatTranscript
    {
      get
      {
        return _chatLines.ConvertAll<string>(
          delegate(ChatLine line)
          {
            return line.ToString();
          });
      }
    }

    /// <summary>
    /// Returns new chat lines that they have not received yet.
    /// </summary>
    /// <param name="isOperator">Denotes if the caller is an operator.</param>
    /// <returns></returns>
    public List<ChatLine> GetNewChatLines(bool isOperator)
    {
      // A caller gets only lines from the other side posted at or after its own last poll. The
      // comparison is >=, so a line stamped exactly at the poll time is returned again on the next
      // poll unless the caller moves its poll time forward.
      return _chatLines.FindAll(
        delegate(ChatLine line)
        {
          // Both poll times start at DateTime.MinValue, so the first poll from either side returns
          // every line from the other side.
          return ((line.IsOperator != isOperator) &&
                  (line.DateTime >= 
                   (isOperator ? _operatorLastPoll : _requestorLastPoll)));
        });
    }

    private DateTime _requestorLastPoll;

    /// <summary>
    /// The last time the requestor polled for changes.
    /// </summary>
    public DateTime RequestorLastPoll
    {
      get { return _requestorLastPoll; }
      set { _requestorLastPoll = value; }
    }

    private DateTime _operatorLastPoll;

    /// <summary>
    /// The last time the operator polled for changes.
    /// </summary>
    public DateTime OperatorLastPoll
    {
      get { return _operatorLastPoll; }
      set { _operatorLastPoll = value; }
    }

    private string _statusMessage = string.Empty;

    /// <summary>
    /// The current status message to show to the requestor.
    /// </summary>
    public string StatusMessage
    {
      get { return _statusMessage; }
      set { _statusMessage = value; }
    }

    private bool _chatClosed = false;

    /// <summary>
    /// The chat has ended.
    /// </summary>
    public bool ChatClosed
    {
      get { return _chatClosed; }
      set { _chatClosed = value; }
    }

    private DateTime _abandonedDateTime;

    /// <summary>
    /// The chat has been abandoned.
    /// </summary>
    public DateTime AbandonedDateTime
    {
      get { return _abandonedDateTime; }
      set { _abandonedDateTime = value; }
    }

    private bool _chatEndedByUser = false;

    // This is used so the database writer logs it properly.
    public bool ChatEndedByUser
    {
      get { return _chatEndedByUser; }
      set { _chatEndedByUser = value; }
    }

    private bool _chatAbandonedByUser = false;

    // This is used so the database writer logs it properly.
    public bool ChatAbandonedByUser
    {
      get { return _chatAbandonedByUser; }
      set { _chatAbandonedByUser = value; }
    }

    private bool _chatAbandonedByOperator = false;

    // This is used so the database writter logs it properly.
    public bool ChatAbandonedByOperator
    {
      get { return _chatAbandonedByOperator; }
      set { _chatAbandonedByOperator = value; }
    }

    private bool _abandonMessageSeen = false;

    /// <summary>
    /// The user saw there chat had been abandoned by an opeator.
    /// </summary>
    public bool AbandonMessageSeen
    {
      get { return _abandonMessageSeen; }
      set { _abandonMessageSeen = value; }
    }

    private bool _operatorTyping = false;

    /// <summary>
    /// The operator is typing.
    /// </summary>
    public bool OperatorTyping
    {
      get { return _operatorTyping; }
      set { _operatorTyping = value; }
    }

    private bool _userTyping = false;

    /// <summary>
    /// The user is typing.
    /// </summary>
    public bool UserTyping
    {
      get { return _userTyping; }
      set { _userTyping = value; }
    }

    private bool _userWaiting = false;

    /// <summary>
    /// The user is waiting for an operator.
    /// </summary>
    public bool UserWaiting
    {
      get { return _userWaiting; }
      set { _userWaiting = value; }
    }

    private bool _userContinuedWaiting = false;

    /// <summary>
    /// Flag indicates the user clicked on the continued waiting button.
    /// </summary>
    public bool UserContinuedWaiting
    {
      get { return _userContinuedWaiting; }
      set { _userContinuedWaiting = value; }
    }

    private DateTime _continueWaitingDateTime;

    /// <summary>
    /// The date time of when the user last continued waiting.
    /// </summary>
    public DateTime ContinueWaitingDateTime
    {
      get { return _continueWaitingDateTime; }
      set { _continueWaitingDateTime = value; }
    }

    private bool _userStillWaiting = false;

    /// <summary>
    /// The user is still waiting.
    /// </summary>
    public bool UserStillWaiting
    {
      get { return _userStillWaiting; }
      set { _userStillWaiting = value; }
    }

    private bool _finalWaiting = false;

    /// <summary>
    /// The user is on the final waiting message.
    /// </summary>
    public bool FinalWaiting
    {
      get { return _finalWaiting; }
      set { _finalWaiting = value; }
    }

    private string _leftMessage = string.Empty;

    /// <summary>
    /// A message to display to the user saying who left the chat.
    /// </summary>
    public string LeftMessage
    {
      get { return _leftMessage; }
      set { _leftMessage = value; }
    }

    /// <summary>
    /// -1 means no rating was given; GetChatLog prints a rating only when it is above -1.
    /// </summary>
    private int _chatRating = -1;

    /// <summary>
    /// The rating the user gave the chat.
    /// </summary>
    public int ChatRating
    {
      get { return _chatRating; }
      set { _chatRating = value; }
    }

    private string _referer = string.Empty;

    /// <summary>
    /// The page the customer was on when they began their chat.
    /// </summary>
    public string Referer
    {
      get { return _referer; }
    }

    private bool _requeued = false;

    /// <summary>
    /// Denotes the chat was requeued by an operator.
    /// </summary>
    public bool Requeued
    {
      get { return _requeued; }
    }

    private DateTime _requeueDate;

    /// <summary>
    /// The date and time this chat as requeued.
    /// </summary>
    public DateTime RequeueDate
    {
      get { return _requeueDate; }
    }

    private string _requeueMessage = string.Empty;

    /// <summary>
    /// Message the operator sent when they requeued the chat.
    /// </summary>
    public string RequeueMessage
    {
      get { return _requeueMessage; }
    }

    private bool _chatLogSent = false;

    /// <summary>
    /// The chat log has been emailed.
    /// </summary>
    public bool ChatLogSent
    {
      get { return _chatLogSent; }
      set { _chatLogSent = value; }
    }

    // Original ip address of the client who initiated the chat.
    private string _ipAddress;

    public string IpAddress
    {
      get { return _ipAddress; }
    }

    /// <summary>
    /// Called when an operator joins the chat.
    /// </summary>
    /// <param name="operatorName">The name of the operator joining the chat.</param>
    public void OperatorJoinChat(string operatorName)
    {
      _chatOperators.Add(new ChatOperator(operatorName));
      _operatorJoined = true;
      // The operator's poll time is reset to the join time, so on the first poll the new operator
      // sees only user lines posted from this moment on, not earlier history.
      _operatorLastPoll = DateTime.Now;
      _statusMessage = operatorName + " has joined the chat.";
      _finalWaiting = false;
      _userStillWaiting = false;
      _userWaiting = false;
      _userContinuedWaiting = false;
      // All waiting and requeue state is cleared because an operator is now handling the chat.
      _continueWaitingDateTime = DateTime.MinValue;
      _requeued = false;
      _requeueDate = DateTime.MinValue;
    }

    /// <summary>
    /// Returns a chat log to be emailed.
    /// </summary>
    public string GetChatLog()
    {
      return GetChatLog(true);
    }

    /// <summary>
    /// Returns a chat log to be emailed.
    /// </summary>
    /// <param name="includeRating">Flag to indicate if the chat rating
    /// text should be included in the chat log.</param>
    public string GetChatLog(bool includeRating)
    {
      // 4000 is only an initial capacity guess; the builder grows for longer transcripts.
      StringBuilder sb = new StringBuilder(4000);

      sb.Append(!string.IsNullOrEmpty(ChatSubject) ? ChatSubject : "No Subject");
      sb.Append(" - ");
      sb.AppendFormat("{0:G}", RequestedDate);

      // Save length of the header portion so we can make a ruler.
      int headerLength = sb.Length;
      // headerLength is taken before the newline, so the dashed ruler matches the width of the
      // subject-and-date line. For example, "Help - 1/2/2020 3:04:05 PM" gives a ruler of 26
      // dashes.
      sb.Append(Environment.NewLine);

      sb.Append("Referring Url: ");
      sb.Append(_referer);
      sb.Append(Environment.NewLine);

      // The rating is printed only when the caller asks for it, the site setting allows ratings,
      // and a rating was actually given (not the -1 default).
      if (includeRating &&
          Settings.Get().AllowUserRating &&
          _chatRating > -1)
      {
        sb.Append("User Rating: ");
        sb.Append(_chatRating.ToString());
        // The rating is printed out of 5, so "4" appears as "4/5".
        sb.Append("/5");
        sb.Append(Environment.NewLine);
      }

      sb.Append('-', headerLength);
      sb.Append(Environment.NewLine);

      foreach (ChatLine line in _chatLines)
      {
        // Each line uses the full general date/time format. ChatLine.ToString, used by
        // ChatTranscript, shows the short time only.
        sb.AppendFormat("[{0:G}] {1} - {2}", line.DateTime, line.Name, line.Text);
        sb.AppendFormat(Environment.NewLine);
      }

      return sb.ToString();
    }

    /// <summary>
    /// Returns if a certain operator has helped with this chat.
    /// </summary>
    /// <param name="operatorName">The operator to search for.</param>
    public bool FindOperator(string operatorName)
    {
      return _chatOperators.FindAll(
        delegate(ChatOperator co)
        {
          // Matching uses CurrentCulture and is case-sensitive. It returns true if the name
          // appears anywhere in the list, including operators who already left.
          return co.Name.Equals(operatorName, StringComparison.CurrentCulture);
        }
      ).Count > 0;
    }

    /// <summary>
    /// Gets the current operator or null if no one was last handling the chat.
    /// </summary>
    /// <returns></returns>
    public string GetCurrentOperator()
    {
      if (_chatOperators.Count == 0)
        return null;

      ChatOperator currentOp = _chatOperators[_chatOperators.Count - 1];

      // A LeftDate greater than MinValue means the last operator already left, so no one is
      // currently handling the chat.
      if (currentOp.LeftDate > DateTime.MinValue)
        return null;
      
      return currentOp.Name;
    }

    /// <summary>
    /// Can be called by a client to requeue the chat.
    /// </summary>
    /// <param name="requeueMessage"></param>
    public void RequeueChat(string requeueMessage)
    {
      // Updated the current operator.
      ChatOperator currentOp = _chatOperators[_chatOperators.Count - 1];
      // The chat must have at least one operator here; with an empty list the indexing above
      // throws ArgumentOutOfRangeException.
      currentOp.LeftDate = DateTime.Now;

      _requeued = true;
      _requeueMessage = requeueMessage;
      _requeueDate = DateTime.Now;
      // Clearing the joined flag and all waiting flags returns the chat to the same state as a
      // fresh request in the queue.
      _operatorJoined = false;
      _finalWaiting = false;
      _userStillWaiting = false;
      _userWaiting = false;
      _userContinuedWaiting = false;
      _continueWaitingDateTime = DateTime.MinValue;
      _statusMessage = "You have been returned to the chat queue. " +
                       "An operator will be with you shortly.";
    }

    /// <summary>
    /// Ends a chat.
    /// </summary>
    public void EndChat()
    {
      _chatClosed = true;
      // If there is no operator, only the closed flag and end date are set.
      _endedDate = DateTime.Now;

      // Updated the current operator.
      if (_chatOperators.Count > 0)
      {
        ChatOperator currentOp = _chatOperators[_chatOperators.Count - 1];
        currentOp.LeftDate = DateTime.Now;
      }
    }

    #region ISerializable Members

    // Deserialization constructor.
    public Chat(SerializationInfo info, StreamingContext context)
    {
      // Get current version.
      int version = info.GetInt32("Version");
      // Only part of the state is restored. Poll times, typing, waiting, requeue, status message
      // and operator-joined keep their field defaults; the IP address is written from version 2
      // on, and an older chat gets an empty one.
      _abandonedDateTime = info.GetDateTime("AbandonedDateTime");
      _chatAbandonedByOperator = info.GetBoolean("ChatAbandonedByOperator");
      _chatAbandonedByUser = info.GetBoolean("ChatAbandonedByUser");
      _chatClosed = info.GetBoolean("ChatClosed");
      _chatId = info.GetString("ChatId");

      // Custom serialization for better performance.
      string xml = info.GetString("ChatLines");
      // Lines and operators travel as SOAP XML strings inside the SerializationInfo. The field
      // initializers have already created empty lists, so AddRange fills them.
      _chatLines.AddRange(Utils.SoapDeserialize<ChatLine[]>(xml));

      _chatLogSent = info.GetBoolean("ChatLogSent");


      // Custom serialization for better performance.
      xml = info.GetString("ChatOperators");
      _chatOperators.AddRange(Utils.SoapDeserialize<ChatOperator[]>(xml));

      _chatRating = info.GetInt32("ChatRating");
      _chatSubject = info.GetString("ChatSubject");
      _endedDate = info.GetDateTime("EndedDate");
      _operatorId = info.GetString("OperatorId");
      _referer = info.GetString("Referer");
      _requestedDate = info.GetDateTime("RequestedDate");
      _requestorEmail = info.GetString("RequestorEmail");
      _requestorName = info.GetString("RequestorName");
      _sessionId = info.GetString("SessionId");
      _ipAddress = version >= 2 ? info.GetString("IpAddress") : string.Empty;
    }

    /// <summary>
    /// Must be public for serialization to work.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // Version 2 adds the IP address. Dates are written as round-trip text, which GetDateTime
      // parses back; Mono's SoapFormatter cannot read a typed xsd:dateTime inside a
      // SerializationInfo.
      info.AddValue("Version", 2, typeof(int));
      info.AddValue("AbandonedDateTime", _abandonedDateTime.ToString("o"));
      info.AddValue("ChatAbandonedByOperator", _chatAbandonedByOperator);
      info.AddValue("ChatAbandonedByUser", _chatAbandonedByUser);
      info.AddValue("ChatClosed", _chatClosed);
      info.AddValue("ChatId", _chatId);

      // Custom serialize chat lines.
      info.AddValue("ChatLines", Utils.SoapSerialize<ChatLine[]>(_chatLines.ToArray()));
      info.AddValue("ChatLogSent", _chatLogSent);


      // Custom serialize chat operators.
      info.AddValue("ChatOperators", Utils.SoapSerialize<ChatOperator[]>(_chatOperators.ToArray()));
      info.AddValue("ChatRating", _chatRating);
      info.AddValue("ChatSubject", _chatSubject);
      info.AddValue("EndedDate", _endedDate.ToString("o"));
      info.AddValue("OperatorId", _operatorId);
      info.AddValue("Referer", _referer);
      info.AddValue("RequestedDate", _requestedDate.ToString("o"));
      info.AddValue("RequestorEmail", _requestorEmail);
      info.AddValue("RequestorName", _requestorName);
      info.AddValue("SessionId", _sessionId);
      info.AddValue("IpAddress", _ipAddress);
    }

    #endregion
  }

  /// <summary>
  /// Contains information about an operator in a chat.
  /// </summary>
  [Serializable]
  public sealed class ChatOperator : ISerializable
  {
    // Internal so it can't be constructed in other assemblies.
    internal string Name;
    internal DateTime JoinedDate;
    internal DateTime LeftDate;

    internal ChatOperator(string name)
    {
      Name = name;
      JoinedDate = DateTime.Now;
      // MinValue marks an operator who has not left; GetCurrentOperator and EndChat rely on this.
      LeftDate = DateTime.MinValue;
    }

    // Deserialization constructor.
    public ChatOperator(SerializationInfo info, StreamingContext context)
    {
      // Get version:  Currently doesn't really matter since we're
      // only really on one version.
      int version = info.GetInt32("Version");
      Name = info.GetString("Name");
      JoinedDate = info.GetDateTime("JoinedDate");
      LeftDate = info.GetDateTime("LeftDate");
    }

    #region ISerializable Members

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("Version", 1, typeof(int));
      info.AddValue("Name", Name);
      info.AddValue("JoinedDate", JoinedDate.ToString("o"));
      info.AddValue("LeftDate", LeftDate.ToString("o"));
    }

    #endregion
  }

  /// <summary>
  /// Contains infomation about one line of a conversation.
  /// </summary>
  [Serializable]
  public struct ChatLine : ISerializable
  {
    public string Name;
    /// <summary>
    /// The text of the conversation including new line characters.
    /// </summary>
    public string Text;

    /// <summary>
    /// The date and time the line was posted.
    /// </summary>
    public DateTime DateTime;

    /// <summary>
    /// Denotes whether the message came from an operator or a user.
    /// </summary>
    public bool IsOperator;

    public ChatLine(string name, string text, bool isOperator)
    {
      // A null or empty name falls back to "User".
      Name = name != null && name != string.Empty ? name : "User";
      Text = text;
      IsOperator = isOperator;
      // The timestamp is local time at creation. GetNewChatLines compares it against the poll
      // times.
      DateTime = DateTime.Now;
    }

    #region ISerializable Members

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("Version", 1, typeof(int));
      info.AddValue("Name", Name);
      info.AddValue("Text", Text);
      info.AddValue("DateTime", DateTime.ToString("o"));
      info.AddValue("IsOperator", IsOperator);
    }

    // Deserialization constructor.
    public ChatLine(SerializationInfo info, StreamingContext context)
    {
      // Get current version.
      int version = info.GetInt32("Version");

      Name = info.GetString("Name");
      Text = info.GetString("Text");
      DateTime = info.GetDateTime("DateTime");
      IsOperator = info.GetBoolean("IsOperator");
    }

    #endregion

    public override string ToString()
    {
      return string.Format("{0} - {1} - {2}",
        DateTime.ToShortTimeString(), Name, Text);
    }
  }
}
