namespace VelneTia.DataLayer
{
	#region Using Directives

	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.IO;
	using System.Web;
	using System.Xml;

	#endregion

	/// <summary>
	/// VelneTia settings that are defined in the configuration (.config) file.
	/// </summary>
	public sealed class Settings
	{
		// True if the configuration file can be opened for writing
		public bool HasConfigPermissions;

		// cached settings instance
		private static Settings _settings;

		// path to settings file
		private static string _settingsPath;

		/// <summary>
		/// Initializes a new instance of the <see cref="Settings"/> class.
		/// </summary>
		/// <param name="path">
		/// Name of the configuration file where VelneTia settings are located.
		/// </param>
		private Settings(string path) { this.InitSettings(path); }

		#region Methods

		/// <summary>
		/// Check where the settings file is valid, has readable permissions, and has write permissions.
		/// </summary>
		/// <param name="path">
		/// The file path for the settings file.
		/// </param>
		private void InitSettings(string path)
		{
			// Stays false if opening or parsing the file throws, so the write check below is
			// skipped and HasConfigPermissions keeps its default of false.
			bool success = false;
			try {
				using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
				using (XmlReader reader = XmlReader.Create(fs)) {
					while (reader.Read()) {
						// The root elements and nodes with no name, such as whitespace and end
						// tags, carry no setting and are passed over.
						if (reader.Name.Equals("settings", StringComparison.OrdinalIgnoreCase) ||
							reader.Name.Equals("VelneTia", StringComparison.OrdinalIgnoreCase) ||
							string.IsNullOrEmpty(reader.Name))
							continue;

						// Each "add" element holds one key/value pair; its end tag, if written, is
						// passed over. A missing key attribute gives a null name, which
						// PopulateSetting does not guard against, so the whole load falls into the
						// catch below.
						if (reader.Name.Equals("add", StringComparison.OrdinalIgnoreCase) && reader.NodeType == XmlNodeType.Element)
							this.PopulateSetting(reader.GetAttribute("key"), reader.GetAttribute("value"));
						else if (reader.Name.Equals("shortcut", StringComparison.OrdinalIgnoreCase))
						{
							// A shortcut is only kept when it has both a hotkey and a text
							// attribute. Duplicate hotkeys in the file are all kept.
							string text = reader.GetAttribute("text");
							string hotkey = reader.GetAttribute("hotkey");
							if (text != null && hotkey != null)
								this._shortcuts.Add(new Shortcut(hotkey, text));
						}
					}
				}

				// Sorting by hotkey is ordinal-culture string comparison through
				// Shortcut.CompareTo. A null hotkey in the list would throw here.
				this._shortcuts.Sort();
				success = true;
			}
			catch (Exception e) { Trace.WriteLine(e); }
			// Settings that were read before a failure stay in place. The rest keep their field
			// defaults.
			if (!success)
				return;

			try {
				// The write-access check opens and closes the file without changing it. Only
				// UnauthorizedAccessException is caught, so other IO errors propagate out of the
				// constructor and out of Get.
				using (new FileStream(path, FileMode.Open, FileAccess.ReadWrite)) { }
				this.HasConfigPermissions = true;
			}
			catch (UnauthorizedAccessException) {
				this.HasConfigPermissions = false;
			}
		}

		/// <summary>
		/// Checks the key value setting and populates the matching setting.
		/// </summary>
		/// <param name="name">
		/// Setting key name value pair.
		/// </param>
		/// <param name="value">
		/// Setting value.
		/// </param>
		private void PopulateSetting(string name, string value)
		{
			// Keys are matched case-insensitively. Unknown keys are ignored, and a later "add"
			// with the same key overwrites an earlier one.
			switch (name.ToLower()) {
				case "chatpollinterval":
					// TryParse writes 0 into the field on failure, so the field must be reset to a
					// default. This fallback of 2 differs from the field initializer of 1, which
					// only applies when the key is absent.
					if (!int.TryParse(value, out this._chatPollInterval) || this._chatPollInterval <= 0) {
						this._chatPollInterval = 2;
						return;
					}

					break;
				case "chatpollwaitdelay":
					// Fallback of 30 on bad or non-positive input. When the key is absent, the
					// initializer of 45 applies instead.
					if (!int.TryParse(value, out this._chatPollWaitDelay) || this._chatPollWaitDelay <= 0) {
						this._chatPollWaitDelay = 30;
						return;
					}

					break;
				case "smtpserver":
					this._smtpServer = value;
					break;
				case "smtpport":
					if (!int.TryParse(value, out this._smtpPort) || this._smtpPort <= 0) {
						this._smtpPort = 25;
						return;
					}

					break;
				case "notifyemail":
					this._notifyEmail = value;
					break;
				case "notifyemailfrom":
					this._notifyEmailFrom = value;
					break;
				case "operatorpassword":
					this._operatorPassword = value;
					break;
				case "chatavailableimageurl":
					this._chatAvailableImageUrl = value;
					break;
				case "chatunavailableimageurl":
					this._chatUnavailableImageUrl = value;
					break;
				case "headerimageurl":
					this._headerImageUrl = value;
					break;
				case "allowdelayedchatmail":
					// A bool.TryParse failure resets to true, while an absent key leaves the field
					// at false. Only "true" or "false", in any case and with surrounding
					// whitespace, parse.
					if (!bool.TryParse(value, out this._allowDelayedChatMail)) {
						this._allowDelayedChatMail = true;
						return;
					}

					break;
				case "allowuserrating":
					// Same rule as above: invalid text gives true, a missing key gives false.
					if (!bool.TryParse(value, out this._allowUserRating)) {
						this._allowUserRating = true;
						return;
					}

					break;
				case "unavailableurl":
					this._unavailableUrl = value;
					break;
				case "requireuserinformation":
					if (!bool.TryParse(value, out this._requireUserInformation)) {
						this._requireUserInformation = true;
						return;
					}

					break;
				case "smtpuser":
					this._smtpUser = value;
					break;
				case "smtppassword":
					this._smtpPassword = value;
					break;
				case "clearchatsafter":
					if (!int.TryParse(value, out this._clearChatsAfter) || this._clearChatsAfter <= 0) {
						this._clearChatsAfter = 7;
						return;
					}
					break;
				case "chatrequestpoll":
					// Zero is accepted here, unlike the other integer settings; only negatives and
					// unparsable text fall back to 0.
					if (!int.TryParse(value, out this._chatRequestPoll) || this._chatRequestPoll < 0) {
						this._chatRequestPoll = 0;
						return;
					}

					break;
				case "sendsummaryemails":
					if (!bool.TryParse(value, out this._sendSummaryEmails)) {
						this._sendSummaryEmails = true;
						return;
					}

					break;
				case "chatsummarytime":
					// Only the time of day is meaningful. The fallback is midnight of the day the
					// settings were loaded.
					if (!DateTime.TryParse(value, out this._chatSummaryTime)) {
						this._chatSummaryTime = DateTime.Now.Date;
						return;
					}

					break;
				case "alloweddomains":
					// An empty or missing value keeps the previous list. Entries are trimmed, so
					// "a.com, b.com" gives "a.com" and "b.com". Empty entries from ",," are kept
					// as empty strings.
					if (!string.IsNullOrEmpty(value)) {
						this._allowedDomains = value.Split(',');
						for (var i = 0; i < this._allowedDomains.Length; i++)
							this._allowedDomains[i] = this._allowedDomains[i].Trim();
					}
					break;
				case "greetingmessage":
					this._greetingMessage = value;
					break;
			}
		}

		/// <summary>
		/// Creates VelneTia settings based on the configuration file stored for the current HttpContext or default web site.
		/// </summary>
		/// <returns>
		/// VelneTia configuration settings.
		/// </returns>
		public static Settings Get()
		{
			// Double-checked lazy creation: the second null test inside the lock stops two threads
			// from both building an instance.
			if (_settings == null) {
				lock (_lockObject) {
					// The path is resolved once and reused. Refresh clears only the instance, not
					// the path.
					if (_settingsPath == null)
						_settingsPath = Utils.MapPath("~/velnetia.config");
					// We could use configuration manager to check if app or 
					//  web.config exists and if velnetia.config is included, 
					//  but for now this works without that restriction.
					if (_settings == null)
						_settings = new Settings(_settingsPath);
				}
			}
			return _settings;
		}

		/// <summary>
		/// Create VelneTia configuration settings.  This is useful for error conditions like the request page.
		/// </summary>
		/// <param name="settingsPath">
		/// File path to the VelneTia settings file.
		/// </param>
		/// <returns>
		/// VelneTia configuration settings.
		/// </returns>
		public static Settings Get(string settingsPath)
		{
			// Changing the path has no effect once an instance is cached, unless Refresh is called
			// first.
			_settingsPath = settingsPath;
			return Get();
		}

		/// <summary>
		/// Add or edit hotkeys that have user defined hotkeys text.
		/// </summary>
		/// <remarks>
		/// Adds a hotkey in edit mode to the shortcuts node.
		/// Adds a hotkey in edit mode to the in memory hotkeys.
		/// Instantly updates the hotkeys in the system by sorting.
		/// </remarks>
		/// <param name="hotkey">
		/// The key that will used along with the shift and alt keys to launch the text inserted in the chat text box.
		/// </param>
		/// <param name="text">
		/// The text that will be inserted in the chat text box.
		/// </param>
		/// <param name="isEditMode">
		/// True, if the shortcut was in edit mode, which means the hotkey and text are updated, not added.
		/// </param>
		/// <param name="oldHotkey">
		/// Hotkey that will need updated, only applies if isEditMode is true.
		/// </param>
		public static void AddEditShortcut(string hotkey, string text, bool isEditMode, string oldHotkey)
		{
			// The lock serialises read-modify-write of the file with other edits and with
			// first-time loading. It does not cover readers of the Shortcuts list.
			lock (_lockObject) {
				try {
					// Square brackets are stripped from the new hotkey only, so oldHotkey is
					// matched as given.
					hotkey = hotkey.Replace("[", string.Empty).Replace("]", string.Empty);
					string configText = File.ReadAllText(_settingsPath);
					XmlDocument doc = new XmlDocument();
					doc.XmlResolver = null;
					doc.LoadXml(configText);

					XmlNode shortcutNode = FindShortcutNode(doc, oldHotkey);
					// When not editing, an existing shortcut for oldHotkey aborts the add, leaving
					// both the file and memory unchanged. The new hotkey itself is never checked
					// for duplicates.
					if (shortcutNode != null && !isEditMode)
						return;
					if (shortcutNode != null)
						shortcutNode.ParentNode.RemoveChild(shortcutNode);

					shortcutNode = doc.CreateElement("shortcut");
					XmlAttribute attribute = doc.CreateAttribute("hotkey");
					attribute.Value = hotkey;
					shortcutNode.Attributes.Append(attribute);
					attribute = doc.CreateAttribute("text");
					// Text is stored HTML-encoded, and the Shortcut constructor decodes it again
					// on load.
					attribute.Value = HttpUtility.HtmlEncode(text);
					shortcutNode.Attributes.Append(attribute);

					// Without a shortcuts element nothing is written, and the removal above is
					// discarded with the document.
					XmlNode node = doc.DocumentElement.SelectSingleNode("/VelneTia/shortcuts");
					if (node != null)
						node.AppendChild(shortcutNode);
					else
						return;

					// Memory is updated before the file is written. If the write throws, the
					// in-memory list already holds the change until the next reload.
					Settings settings = Get();
					if (isEditMode)
						settings.Shortcuts.Remove(settings.Shortcuts.Find(sc => sc.Hotkey.Equals(oldHotkey, StringComparison.OrdinalIgnoreCase)));
					settings.Shortcuts.Add(new Shortcut(hotkey, text));
					settings.Shortcuts.Sort();

					WriteSettingsFile(doc);
				}
				catch (Exception e) { Trace.WriteLine(e); }
			}
		}

		/// <summary>
		/// User defined hotkeys deleted from the settings file.  
		/// </summary>
		/// <param name="hotkey">
		/// The hotkey that will be deleted.
		/// </param>
		public static void DeleteShortcut(string hotkey)
		{
			lock (_lockObject) {
				try {
					string configText = File.ReadAllText(_settingsPath);
					XmlDocument doc = new XmlDocument();
					doc.XmlResolver = null;
					doc.LoadXml(configText);

					// The cached Shortcuts list loses the entry too, as in AddEditShortcut.
					XmlNode node = FindShortcutNode(doc, hotkey);
					if (node == null)
						return;
					node.ParentNode.RemoveChild(node);
					Settings settings = Get();
					settings.Shortcuts.Remove(settings.Shortcuts.Find(sc => sc.Hotkey.Equals(hotkey, StringComparison.OrdinalIgnoreCase)));

					WriteSettingsFile(doc);
				}
				catch (Exception e) { Trace.WriteLine(e); }
			}
		}

		/// <summary>
		/// Finds the shortcut node whose hotkey attribute matches the given hotkey.
		/// </summary>
		/// <param name="doc">
		/// Xml document holding the settings.
		/// </param>
		/// <param name="hotkey">
		/// The hotkey to look for.
		/// </param>
		/// <returns>
		/// The matching shortcut node, or null if there is none.
		/// </returns>
		private static XmlNode FindShortcutNode(XmlDocument doc, string hotkey)
		{
			// A null hotkey is treated as empty, so it matches only a shortcut whose hotkey
			// attribute is "". Matching is case-sensitive, unlike the in-memory lookup.
			string value = hotkey ?? string.Empty;
			XmlNodeList nodes = doc.DocumentElement.SelectNodes("/VelneTia/shortcuts/shortcut");
			if (nodes == null)
				return null;
			foreach (XmlNode node in nodes) {
				XmlAttribute attribute = node.Attributes["hotkey"];
				if (attribute != null && attribute.Value == value)
					return node;
			}
			return null;
		}

		/// <summary>
		/// Serialize an XmlDocument object to the actual settings file.
		/// </summary>
		/// <param name="doc">
		///	Xml document that will be serialized.
		/// </param>
		private static void WriteSettingsFile(XmlDocument doc)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.CloseOutput = true;
			// The file is truncated and rewritten in place. A failure partway through can leave it
			// incomplete.
			using (XmlWriter writer = XmlWriter.Create(_settingsPath, settings)) {
				doc.WriteTo(writer);
			}
		}

		/// <summary>
		/// Serialize an XmlDocument object to the actual settings file.
		/// </summary>
		/// <param name="doc">
		///	Xml document that will be serialized.
		///	</param>
		/// <param name="settingsPath">
		/// Path to and including the actual settings file.
		/// </param>
		public void WriteSettingsFile(XmlDocument doc, string settingsPath)
		{
			// Redirects all later reads and writes of every caller to this path, since the path is
			// static.
			_settingsPath = settingsPath;
			WriteSettingsFile(doc);
		}

		/// <summary>
		/// Forces the settings to be re-read from the configuration file on the next Get call.
		/// </summary>
		public static void Refresh()
		{
			Trace.WriteLine("refreshing settings");

			// The next Get rebuilds the settings from the file. The lock waits for a Get that is
			// building them, so that it can't store what it read after this clear. Callers already
			// holding the old instance keep the stale values.
			lock (_lockObject) {
				_settings = null;
			}
		}

		#endregion

		// locked object for thread-safing settings
		private static readonly object _lockObject = new object();

		#region Properties

		// How often to check for chat updates
		private int _chatPollInterval = 1;

		public int ChatPollInterval {
			get { return this._chatPollInterval; }
			set { this._chatPollInterval = value; }
		}

		// How long to wait in between checking new messages sent to the user
		private int _chatPollWaitDelay = 45;

		public int ChatPollWaitDelay {
			get { return this._chatPollWaitDelay; }
			set { this._chatPollWaitDelay = value; }
		}

		// SMTP server name or IP
		private string _smtpServer = string.Empty;

		public string SmtpServer {
			get { return this._smtpServer; }
			set { this._smtpServer = value; }
		}

		// SMTP server port number
		private int _smtpPort = 25;

		public int SmtpPort {
			get { return this._smtpPort; }
			set { this._smtpPort = value; }
		}

		// SMTP user name
		private string _smtpUser = string.Empty;

		public string SmtpUser {
			get { return this._smtpUser; }
			set { this._smtpUser = value; }
		}

		// SMTP password
		private string _smtpPassword = string.Empty;

		public string SmtpPassword {
			get { return this._smtpPassword; }
			set { this._smtpPassword = value; }
		}

		// Email address for contact emails
		private string _notifyEmail = string.Empty;

		public string NotifyEmail {
			get { return this._notifyEmail; }
			set { this._notifyEmail = value; }
		}

		// Email address from which contact emails will be sent
		private string _notifyEmailFrom = string.Empty;

		public string NotifyEmailFrom {
			get { return this._notifyEmailFrom; }
			set { this._notifyEmailFrom = value; }
		}

		// The password required for operator access.
		private string _operatorPassword = "";

		public string OperatorPassword {
			get { return this._operatorPassword; }
			set { this._operatorPassword = value; }
		}

		// Chat online image
		private string _chatAvailableImageUrl = "requestChat.png"; 
		
		public string ChatAvailableImageUrl {
			get { return this._chatAvailableImageUrl; }
			set { this._chatAvailableImageUrl = value; }
		}

		// Chat offline image
		private string _chatUnavailableImageUrl = "requestChat_d.png"; 

		public string ChatUnavailableImageUrl {
			get { return this._chatUnavailableImageUrl; }
			set { this._chatUnavailableImageUrl = value; }
		}

		// Returns a List of predefined text for operators to use during chats
		private List<Shortcut> _shortcuts = new List<Shortcut>(10);

		public List<Shortcut> Shortcuts { get { return this._shortcuts; } }

		// Header image
		private string _headerImageUrl = "~/VelneTia/header.png";

		public string HeaderImageUrl {
			get { return this._headerImageUrl; }
			set { this._headerImageUrl = value; }
		}

		// Flag checks if delayed chats are allowed. Chats are rendered delayed based on the culture 
		// and each user's availability, if they are not available during standard hours of 8am to 5, 
		// or based on the time period if time periods are turned on.
		private bool _allowDelayedChatMail;

		public bool AllowDelayedChatMail {
			get { return this._allowDelayedChatMail; }
			set { this._allowDelayedChatMail = value; }
		}

		// Flag checks if we should allow user rating
		private bool _allowUserRating;

		public bool AllowUserRating {
			get { return this._allowUserRating; }
			set { this._allowUserRating = value; }
		}

		// Url to go to when the chat is unavailable
		private string _unavailableUrl = string.Empty;

		public string UnavailableUrl {
			get { return this._unavailableUrl; }
			set { this._unavailableUrl = value; }
		}

		// Determines if we should display the user's name and email 
		//  info before starting chat (turn on when service is started
		//  and we don't have any windows account info available to it).
		private bool _requireUserInformation = true;

		public bool RequireUserInformation {
			get { return this._requireUserInformation; }
			set { this._requireUserInformation = value; }
		}

		// Should clear (delete) chats after this many days.  
		//  The default is 7 (one week) if no default is found in the settings object or
		//  if the specified value is less or equal to zero.
		private int _clearChatsAfter = 7;

		public int ClearChatsAfter {
			get { return this._clearChatsAfter; }
			set { this._clearChatsAfter = value; }
		}

		// If we want to try chat requests, this is how often we check.
		// Defaults to 0 - only check when the user clicks the check for chats button in operator.
		private int _chatRequestPoll = 0;
		public int ChatRequestPoll {
			get { return _chatRequestPoll; }
			set { _chatRequestPoll = value; }
		}

		// True if summary emails should be send from operator
		// False to turn this function off from XML config file.
		private bool _sendSummaryEmails = true;
		public bool SendSummaryEmails {
			get { return _sendSummaryEmails; }
			set { _sendSummaryEmails = value; }
		}

		// Time of day to send summary emails, based upon the end time
		//  of the chats.
		private DateTime _chatSummaryTime = DateTime.Now.Date;
		public DateTime ChatSummaryTime {
			get { return _chatSummaryTime; }
			set { _chatSummaryTime = value; }
		}

		// Domains that are allowed to set user cookie on other domains
		private string[] _allowedDomains = new string[0];
		public string[] AllowedDomains {
			get { return _allowedDomains; }
			set { _allowedDomains = value; }
		}

		// System greeting message
		private string _greetingMessage = "Welcome to VelneTia! An operator will be with you shortly.";
		public string GreetingMessage {
			get { return _greetingMessage; }
			set { _greetingMessage = value; }
		}

		#endregion
	}
}
