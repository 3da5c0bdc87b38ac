/*
 * Loads the VelneTia config file, and an OnTime plugin config beside it when one exists, into a
 * tabbed editor, then writes the edits back as XML. OnLoad queues the loading step, which finds
 * the config path, builds _settings and _ontimePluginSettings, and calls InitForm to fill the
 * controls. The Validating handlers parse numeric, email and guid fields and store them straight
 * into the settings objects, recording pass or fail per control in _validationResults.
 * saveButton_Click blocks while any recorded result is false, copies the remaining fields, and
 * calls SaveSettings. SaveSettings rewrites the main file, then the plugin file, then exits. The
 * Enter handlers keep one tooltip open at a time, tracked through _lastControl.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.ComponentModel;
using System.Net.Mail;
using System.Web;
using VelneTia.DataLayer;
using System.Text;
using Shortcut = VelneTia.DataLayer.Shortcut;

namespace VelneTia.Config
{
	public partial class MainForm : Form
	{
		#region Class Level Vars
		/// <summary>
		/// Built by Settings.Get in the deferred load step and null until then, which is why
		/// InitForm returns early on null; Validating handlers and saveButton_Click write into it,
		/// and SaveSettings reads every value back out of it.
		/// </summary>
		private Settings _settings;

		/// <summary>
		/// Stays null when OnTimePlugin.config is missing or fails to load; null removes the plugin
		/// tab in InitForm and skips SaveOnTimePluginSettings.
		/// </summary>
		private Plugins.OnTime.Settings _ontimePluginSettings;

		/// <summary>
		/// Set either to velnetia.config beside the executable or to the file picked in the dialog;
		/// if it is still empty after that, the deferred load exits the application.
		/// </summary>
		private string _settingsPath;

		/// <summary>
		/// Set by the add, edit and delete handlers; SaveSettings rebuilds the shortcuts element
		/// only when this is true, and otherwise leaves the existing shortcut elements in the file
		/// as they are.
		/// </summary>
		private bool
			_shortcutsChanged;

		/// <summary>
		/// Derived from the main config's directory, not the executable's, so the plugin file
		/// always sits under that config's plugins\OnTime folder.
		/// </summary>
		private string
			_ontimePluginSettingsPath;

		/// <summary>
		/// The control whose tooltip was last shown; it is hidden on the next Enter or tab change,
		/// and it is reset to null when the entered control has no tooltip text.
		/// </summary>
		private Control
			_lastControl;

		/// <summary>
		/// Keeps a value indicating whether each validated control on the form has validated successfully.
		/// </summary>
		private Dictionary<Control,bool>
			_validationResults = new Dictionary<Control,bool>(7);
		#endregion

		#region Constructor
		public MainForm()
		{
			InitializeComponent();
		}
		#endregion

		#region Form EventHandlers
		/// <summary>
		/// Shows and centers the form first, then queues the loading delegate with BeginInvoke so
		/// that the file dialog, file reads and InitForm run from the message loop after the window
		/// is on screen.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			MethodInvoker showSettings = delegate
			{
				// A velnetia.config beside the executable wins. Otherwise the dialog opens in the
				// parent folder: an executable in C:\Site\bin starts the dialog in C:\Site.
				if (String.IsNullOrEmpty(_settingsPath))
				{
					string appDir = Path.GetDirectoryName(Application.ExecutablePath);
					if (File.Exists(Path.Combine(appDir, "velnetia.config")))
					{
						_settingsPath = Path.Combine(appDir, "velnetia.config");
					}
					else
					{
						// A trailing separator is stripped first so that LastIndexOf finds the
						// separator before the last folder name rather than the trailing one.
						if (appDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
							appDir = appDir.Substring(0, appDir.Length - 1);
						if (appDir.LastIndexOf(Path.DirectorySeparatorChar) > -1)
							appDir = appDir.Substring(0, appDir.LastIndexOf(Path.DirectorySeparatorChar));
						
						openFileDialog.InitialDirectory = appDir;
						// On cancel, Application.Exit is called but the delegate keeps running;
						// the empty-path check below then returns before anything is loaded.
						if (openFileDialog.ShowDialog() == DialogResult.OK)
							_settingsPath = openFileDialog.FileName;
						else
							Application.Exit();
					}
				}

				if (String.IsNullOrEmpty(_settingsPath))
				{
					Application.Exit();
					return;
				}

				
				string configDir = Path.GetDirectoryName(_settingsPath);
				
				_ontimePluginSettingsPath =
					Path.Combine(configDir,
						@"plugins\OnTime\OnTimePlugin.config");

				// A load exception is treated the same as a missing file: both leave the plugin
				// settings null, which hides the plugin tab.
				if (File.Exists(_ontimePluginSettingsPath))
					try
					{
						_ontimePluginSettings =
							new VelneTia.Plugins.OnTime.Settings(_ontimePluginSettingsPath);
					}
					catch
					{
						// the OnTimePlugin.config file is invalid,
						// simply ignore the contents
						_ontimePluginSettings = null;
					}

				// Both settings objects must be assigned before InitForm, because InitForm reads
				// _settings and chooses whether to keep the plugin tab by checking
				// _ontimePluginSettings.
				_settings = Settings.Get(_settingsPath);

				InitForm();
			};

			Show();
			CenterToScreen();
			BeginInvoke(showSettings);
		}
		#endregion

		#region Initialization
		/// <summary>
		/// Copies each loaded setting into its control. Setting sendSummaryEmailCheckBox.Checked to
		/// true fires CheckedChanged, which enables the time picker that the designer leaves
		/// disabled.
		/// </summary>
		private void InitForm()
		{
			if (_settings == null)
				return;

			chatPollIntervalTextBox.Text = _settings.ChatPollInterval.ToString();
			chatPollWaitDelayTextBox.Text = _settings.ChatPollWaitDelay.ToString();
			smtpServerTextBox.Text = _settings.SmtpServer;
			smtpPortTextBox.Text = _settings.SmtpPort.ToString();
			smtpUserTextBox.Text = _settings.SmtpUser;
			smtpPasswordTextBox.Text = _settings.SmtpPassword;
			notifyEmailTextBox.Text = _settings.NotifyEmail;
			notifyEmailFromTextBox.Text = _settings.NotifyEmailFrom;
			operatorPasswordTextBox.Text = _settings.OperatorPassword;
			chatAvailableImageUrlTextBox.Text = _settings.ChatAvailableImageUrl;
			chatUnavailableImageUrlTextBox.Text = _settings.ChatUnavailableImageUrl;
			headerImageUrlTextBox.Text = _settings.HeaderImageUrl;
			allowDelayedChatMailCheckBox.Checked = _settings.AllowDelayedChatMail;
			allowUserRatingCheckBox.Checked = _settings.AllowUserRating;
			unavailableUrlTextBox.Text = _settings.UnavailableUrl;
			requireUserInformationCheckBox.Checked = _settings.RequireUserInformation;
			clearChatsAfterTextBox.Text = _settings.ClearChatsAfter.ToString();
			chatRequestPollTextBox.Text = _settings.ChatRequestPoll.ToString();
			chatSummaryTimeDateTimePicker.Value = _settings.ChatSummaryTime;
			sendSummaryEmailCheckBox.Checked = _settings.SendSummaryEmails;
			greetingMessageTextBox.Text = _settings.GreetingMessage;
			// Each AllowedDomains entry becomes one line; saveButton_Click reads the Lines array
			// back, and SaveSettings joins it with commas.
			allowedDomainsTextBox.Lines = _settings.AllowedDomains;

			InitShortcuts();

			// With no plugin settings the tab is removed, so the tab-change handler and the plugin
			// Validating handler never run against a null _ontimePluginSettings.
			if(_ontimePluginSettings != null)
				InitOnTimePluginSettings();
			else
				mainTabControl.TabPages.Remove(ontimePluginTabPage);

			// Puts the caret in the first setting with its text selected; focusing it also fires
			// settingControl_Enter, which shows its tooltip.
			chatPollIntervalTextBox.Focus();
			ActiveControl = chatPollIntervalTextBox;
			chatPollIntervalTextBox.SelectAll();
		}

		/// <summary>
		/// Builds the tree menu before filling the boxes; selecting the first node in that menu
		/// fires AfterSelect, which shows the General panel. The dictionary keys read here are the
		/// same keys written back in SaveOnTimePluginSettings. Task values have no StatusTypeId,
		/// matching the Task panel, which has no status box.
		/// </summary>
		private void InitOnTimePluginSettings()
		{
			CreateOnTimePluginSettingsMenu();

			ontimePluginSdkUrlTextBox.Text =
				_ontimePluginSettings.SDKUrl;

			ontimePluginSdkGuidTextBox.Text =
				_ontimePluginSettings.SecurityGuid.ToString();

			ontimePluginWebUrlTextBox.Text =
				_ontimePluginSettings.OnTimeWebUrl;

			ontimePluginDetailFieldsHtmlCheckBox.Checked =
				_ontimePluginSettings.HtmlDetailFields;
			
			ontimePluginDefectAssignedToTextBox.Text =
				_ontimePluginSettings.DefectDefaultValues["AssignedToId"];

			ontimePluginDefectProjectTextBox.Text =
				_ontimePluginSettings.DefectDefaultValues["ProjectId"];

			ontimePluginDefectStatusTextBox.Text =
				_ontimePluginSettings.DefectDefaultValues["StatusTypeId"];

			ontimePluginDefectNameTextBox.Text =
				_ontimePluginSettings.DefectDefaultValues["Name"];

			ontimePluginFeatureAssignedToTextBox.Text =
				_ontimePluginSettings.FeatureDefaultValues["AssignedToId"];

			ontimePluginFeatureProjectTextBox.Text =
				_ontimePluginSettings.FeatureDefaultValues["ProjectId"];

			ontimePluginFeatureStatusTextBox.Text =
				_ontimePluginSettings.FeatureDefaultValues["StatusTypeId"];

			ontimePluginFeatureNameTextBox.Text =
				_ontimePluginSettings.FeatureDefaultValues["Name"];

			ontimePluginTaskAssignedToTextBox.Text =
				_ontimePluginSettings.TaskDefaultValues["AssignedToId"];

			ontimePluginTaskProjectTextBox.Text =
				_ontimePluginSettings.TaskDefaultValues["ProjectId"];

			ontimePluginTaskNameTextBox.Text =
				_ontimePluginSettings.TaskDefaultValues["Name"];

			ontimePluginIncidentAssignedToTextBox.Text =
				_ontimePluginSettings.IncidentDefaultValues["AssignedToId"];

			ontimePluginIncidentProjectTextBox.Text =
				_ontimePluginSettings.IncidentDefaultValues["ProjectId"];

			ontimePluginIncidentStatusTextBox.Text =
				_ontimePluginSettings.IncidentDefaultValues["StatusTypeId"];

			ontimePluginIncidentNameTextBox.Text =
				_ontimePluginSettings.IncidentDefaultValues["Name"];
		}

		/// <summary>
		/// Each node's Tag is the key that both ontimePluginOptionsTreeView_AfterSelect and
		/// FocusOnTimePluginControls switch on, and the order of the Add calls sets the menu order.
		/// Selecting Nodes[0] at the end fires AfterSelect, so a panel is always shown and
		/// SelectedNode is never null afterwards.
		/// </summary>
		private void CreateOnTimePluginSettingsMenu()
		{
			TreeNode n = new TreeNode("General Settings");

			n.Tag = "General";

			ontimePluginOptionsTreeView.Nodes.Add(n);
			n = new TreeNode("Defect Default Values");
			n.Tag = "Defect";
			
			ontimePluginOptionsTreeView.Nodes.Add(n);
			n = new TreeNode("Feature Default Values");
			n.Tag = "Feature";

			ontimePluginOptionsTreeView.Nodes.Add(n);
			n = new TreeNode("Task Default Values");
			n.Tag = "Task";

			ontimePluginOptionsTreeView.Nodes.Add(n);
			n = new TreeNode("Incident Default Values");
			n.Tag = "Incident";

			ontimePluginOptionsTreeView.Nodes.Add(n);
			ontimePluginOptionsTreeView.SelectedNode = ontimePluginOptionsTreeView.Nodes[0];
		}

		private void InitShortcuts()
		{
			// An empty key matches only a shortcut whose hotkey is itself empty, so normally no
			// row is selected.
			InitShortcuts(String.Empty);
		}

		/// <summary>
		/// Rebuilds the list view from _settings.Shortcuts. Sort reorders that list in place, so
		/// the sorted order is also the order SaveSettings writes. A row whose hotkey matches
		/// selectedHotkey, ignoring case, is selected, which fires SelectedIndexChanged and enables
		/// Edit and Delete.
		/// </summary>
		private void InitShortcuts(string selectedHotkey)
		{
			// Cleared first because every call re-adds all shortcuts; without this, each add or
			// edit would duplicate the rows.
			shortcutsListView.Items.Clear();
			_settings.Shortcuts.Sort();
			foreach (Shortcut shortcut in _settings.Shortcuts)
			{
				shortcutsListView.Items.Add(
					new ListViewItem(
						new string[] { shortcut.Hotkey, shortcut.Text }));
				if (shortcut.Hotkey.Equals(selectedHotkey, StringComparison.OrdinalIgnoreCase))
					//true marks the item as selected
					shortcutsListView.Items[shortcutsListView.Items.Count - 1].Selected = true;
			}
		}
		#endregion

		#region Save Settings
		/// <summary>
		/// Returns the add element whose key attribute equals settingKey under the settingPath
		/// element, creating and appending one if none exists. If the settingPath element itself is
		/// absent, the append throws; the catch in SaveSettings then shows the exception. Note the
		/// format order: settingKey is {0} and settingPath is {1}.
		/// </summary>
		private XmlNode GetSettingNode(XmlDocument doc, string settingKey, string settingPath)
		{
			// Builds an XPath such as "/VelneTia/settings/add[@key='SmtpPort']". The key is placed
			// inside single quotes, so a key containing a quote would change the expression.
			XmlNode node = doc.DocumentElement.SelectSingleNode(String.Format("{1}/add[@key='{0}']", settingKey, settingPath));
			
			if (node == null)
			{
				// The new element gets only a key attribute; SaveSetting adds the value attribute
				// next.
				node = doc.CreateElement("add");
				node.Attributes.Append(GetAttribute(doc, "key", settingKey));
				doc.DocumentElement.SelectSingleNode(settingPath).AppendChild(node);
			}

			return node;
		}

		/// <summary>
		/// Creates an attribute owned by doc, so it can be appended to that document's elements.
		/// </summary>
		private XmlAttribute GetAttribute(XmlDocument doc, string name, string value)
		{
			XmlAttribute attr = doc.CreateAttribute(name);
			attr.Value = value;
			return attr;
		}

		/// <summary>
		/// Writes settingValue into the value attribute of the key's add element, creating the
		/// element or the attribute as needed.
		/// </summary>
		private void SaveSetting(XmlDocument doc, string settingName, string settingValue, string settingPath)
		{	
			XmlNode node = GetSettingNode(doc, settingName, settingPath);
			if (node == null)
				return;
			
			// An existing value attribute is updated in place, so other attributes and the
			// element's position in the file are kept.
			XmlAttribute value = node.Attributes["value"];
			if (value == null)
			{
				value = GetAttribute(doc, "value", settingValue);
				node.Attributes.Append(value);
			}
			else
				value.Value = settingValue;
		}

		/// <summary>
		/// Edits the current file text rather than writing a new document, so settings and elements
		/// this form does not know survive. A missing file starts from a skeleton that holds both
		/// the settings and the shortcuts sections. Any exception shows its full text and leaves
		/// the form open, so the user can retry.
		/// </summary>
		private void SaveSettings()
		{
			try
			{
				string velnetiaConfig;
				if (File.Exists(_settingsPath))
					velnetiaConfig = File.ReadAllText(_settingsPath);
				else
					velnetiaConfig = "<VelneTia><settings></settings><shortcuts></shortcuts></VelneTia>";

				XmlDocument doc = new XmlDocument();
				// A null XmlResolver stops LoadXml from fetching external DTDs or entities named
				// in the file.
				doc.XmlResolver = null;
				doc.LoadXml(velnetiaConfig);
				
				string settingsPath = @"/VelneTia/settings";
				// Booleans are lower-cased, so True becomes "true". ChatSummaryTime uses
				// ToShortTimeString, whose format follows the current culture: 14:30 is written as
				// "2:30 PM" under en-US.
				SaveSetting(doc, "ChatPollInterval", _settings.ChatPollInterval.ToString(), settingsPath);
				SaveSetting(doc, "ChatPollWaitDelay", _settings.ChatPollWaitDelay.ToString(), settingsPath);
				SaveSetting(doc, "SmtpServer", _settings.SmtpServer, settingsPath);
				SaveSetting(doc, "SmtpPort", _settings.SmtpPort.ToString(), settingsPath);
				SaveSetting(doc, "SmtpUser", _settings.SmtpUser, settingsPath);
				SaveSetting(doc, "SmtpPassword", _settings.SmtpPassword, settingsPath);
				SaveSetting(doc, "NotifyEmail", _settings.NotifyEmail, settingsPath);
				SaveSetting(doc, "NotifyEmailFrom", _settings.NotifyEmailFrom, settingsPath);
				SaveSetting(doc, "OperatorPassword", _settings.OperatorPassword, settingsPath);
				SaveSetting(doc, "ChatAvailableImageUrl", _settings.ChatAvailableImageUrl, settingsPath);
				SaveSetting(doc, "ChatUnavailableImageUrl", _settings.ChatUnavailableImageUrl, settingsPath);
				SaveSetting(doc, "HeaderImageUrl", _settings.HeaderImageUrl, settingsPath);
				SaveSetting(doc, "AllowDelayedChatMail", _settings.AllowDelayedChatMail.ToString().ToLower(), settingsPath);
				SaveSetting(doc, "AllowUserRating", _settings.AllowUserRating.ToString().ToLower(), settingsPath);
				SaveSetting(doc, "UnavailableUrl", _settings.UnavailableUrl, settingsPath);
				SaveSetting(doc, "RequireUserInformation", _settings.RequireUserInformation.ToString().ToLower(), settingsPath);
				SaveSetting(doc, "ClearChatsAfter", _settings.ClearChatsAfter.ToString(), settingsPath);
				SaveSetting(doc, "ChatRequestPoll", _settings.ChatRequestPoll.ToString(), settingsPath);
				SaveSetting(doc, "SendSummaryEmails", _settings.SendSummaryEmails.ToString().ToLower(), settingsPath);
				SaveSetting(doc, "ChatSummaryTime", _settings.ChatSummaryTime.ToShortTimeString(), settingsPath);
				// Lines {"a.com","b.com"} are stored as "a.com,b.com", and an empty array is
				// stored as an empty string.
				SaveSetting(doc, "AllowedDomains", _settings.AllowedDomains.Length > 0 ? String.Join(",", _settings.AllowedDomains) : String.Empty, settingsPath);
				SaveSetting(doc, "GreetingMessage", _settings.GreetingMessage, settingsPath);

				// if the shortcut values have changed, insert them into the config document
				if (_shortcutsChanged)
				{
					// Every child of the shortcuts element is removed, comments included, then the
					// element is rebuilt from the sorted _settings.Shortcuts. A file without a
					// shortcuts element makes shortcutsNode null, and the exception lands in the
					// catch below.
					XmlNode shortcutsNode = doc.DocumentElement.SelectSingleNode("/VelneTia/shortcuts");
					while (shortcutsNode.ChildNodes.Count > 0)
					{
						shortcutsNode.RemoveChild(shortcutsNode.ChildNodes[0]);
					}

					foreach (Shortcut shortcut in _settings.Shortcuts)
					{
						XmlNode childNode = doc.CreateElement("shortcut");
						XmlAttribute attr = doc.CreateAttribute("hotkey");
						attr.Value = shortcut.Hotkey;
						childNode.Attributes.Append(attr);

						attr = doc.CreateAttribute("text");
						// The text is HTML-encoded before it is stored, and the XML writer escapes
						// it again as an attribute. So "<b>" is held as "&lt;b&gt;" in the
						// attribute value.
						attr.Value = HttpUtility.HtmlEncode(shortcut.Text);
						childNode.Attributes.Append(attr);

						shortcutsNode.AppendChild(childNode);
					}
				}


				// The main file is written before the plugin file. If the plugin save then throws,
				// the main file is already changed and the form stays open.
				_settings.WriteSettingsFile(doc, _settingsPath);

				if (_ontimePluginSettings != null)
					SaveOnTimePluginSettings();

				// Exit happens only after both writes succeed.
				MessageBox.Show("Settings saved successfully!");
				Application.Exit();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.ToString());
			}
		}

		/// <summary>
		/// Copies the trimmed plugin fields into _ontimePluginSettings, then reloads the plugin
		/// file and updates its settings and DefaultValues add elements. SecurityGuid is not copied
		/// from its box here, because ontimePluginSdkGuidTextBox_Validating already stored it. The
		/// file must still exist, since ReadAllText throws otherwise.
		/// </summary>
		private void SaveOnTimePluginSettings()
		{
			_ontimePluginSettings.SDKUrl = ontimePluginSdkUrlTextBox.Text.Trim();
			_ontimePluginSettings.OnTimeWebUrl = ontimePluginWebUrlTextBox.Text.Trim();
			_ontimePluginSettings.HtmlDetailFields = ontimePluginDetailFieldsHtmlCheckBox.Checked;
			_ontimePluginSettings.DefectDefaultValues["AssignedToId"] = ontimePluginDefectAssignedToTextBox.Text.Trim();
			_ontimePluginSettings.DefectDefaultValues["ProjectId"] = ontimePluginDefectProjectTextBox.Text.Trim();
			_ontimePluginSettings.DefectDefaultValues["StatusTypeId"] = ontimePluginDefectStatusTextBox.Text.Trim();
			_ontimePluginSettings.DefectDefaultValues["Name"] = ontimePluginDefectNameTextBox.Text.Trim();
			_ontimePluginSettings.FeatureDefaultValues["AssignedToId"] = ontimePluginFeatureAssignedToTextBox.Text.Trim();
			_ontimePluginSettings.FeatureDefaultValues["ProjectId"] = ontimePluginFeatureProjectTextBox.Text.Trim();
			_ontimePluginSettings.FeatureDefaultValues["StatusTypeId"] = ontimePluginFeatureStatusTextBox.Text.Trim();
			_ontimePluginSettings.FeatureDefaultValues["Name"] = ontimePluginFeatureNameTextBox.Text.Trim();
			_ontimePluginSettings.TaskDefaultValues["AssignedToId"] = ontimePluginTaskAssignedToTextBox.Text.Trim();
			_ontimePluginSettings.TaskDefaultValues["ProjectId"] = ontimePluginTaskProjectTextBox.Text.Trim();
			_ontimePluginSettings.TaskDefaultValues["Name"] = ontimePluginTaskNameTextBox.Text.Trim();
			_ontimePluginSettings.IncidentDefaultValues["AssignedToId"] = ontimePluginIncidentAssignedToTextBox.Text.Trim();
			_ontimePluginSettings.IncidentDefaultValues["ProjectId"] = ontimePluginIncidentProjectTextBox.Text.Trim();
			_ontimePluginSettings.IncidentDefaultValues["StatusTypeId"] = ontimePluginIncidentStatusTextBox.Text.Trim();
			_ontimePluginSettings.IncidentDefaultValues["Name"] = ontimePluginIncidentNameTextBox.Text.Trim();

			string text = File.ReadAllText(_ontimePluginSettingsPath);
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(text);

			// Task defaults below have no StatusTypeId, matching the keys loaded in
			// InitOnTimePluginSettings.
			const string settingsPath = @"/OnTimePlugin/settings";

			SaveSetting(doc, "SDKUrl", _ontimePluginSettings.SDKUrl, settingsPath);
			SaveSetting(doc, "SecurityGuid", _ontimePluginSettings.SecurityGuid.ToString(), settingsPath);
			SaveSetting(doc, "OnTimeWebUrl", _ontimePluginSettings.OnTimeWebUrl, settingsPath);
			SaveSetting(doc, "HtmlDetailFields", _ontimePluginSettings.HtmlDetailFields.ToString().ToLower(), settingsPath);
			
			SaveOnTimePluginDefaultValue(doc, "AssignedToId", _ontimePluginSettings.DefectDefaultValues["AssignedToId"], "Defect");
			SaveOnTimePluginDefaultValue(doc, "ProjectId", _ontimePluginSettings.DefectDefaultValues["ProjectId"], "Defect");
			SaveOnTimePluginDefaultValue(doc, "StatusTypeId", _ontimePluginSettings.DefectDefaultValues["StatusTypeId"], "Defect");
			SaveOnTimePluginDefaultValue(doc, "Name", _ontimePluginSettings.DefectDefaultValues["Name"], "Defect");

			SaveOnTimePluginDefaultValue(doc, "AssignedToId", _ontimePluginSettings.FeatureDefaultValues["AssignedToId"], "Feature");
			SaveOnTimePluginDefaultValue(doc, "ProjectId", _ontimePluginSettings.FeatureDefaultValues["ProjectId"], "Feature");
			SaveOnTimePluginDefaultValue(doc, "StatusTypeId", _ontimePluginSettings.FeatureDefaultValues["StatusTypeId"], "Feature");
			SaveOnTimePluginDefaultValue(doc, "Name", _ontimePluginSettings.FeatureDefaultValues["Name"], "Feature");

			SaveOnTimePluginDefaultValue(doc, "AssignedToId", _ontimePluginSettings.TaskDefaultValues["AssignedToId"], "Task");
			SaveOnTimePluginDefaultValue(doc, "ProjectId", _ontimePluginSettings.TaskDefaultValues["ProjectId"], "Task");
			SaveOnTimePluginDefaultValue(doc, "Name", _ontimePluginSettings.TaskDefaultValues["Name"], "Task");

			SaveOnTimePluginDefaultValue(doc, "AssignedToId", _ontimePluginSettings.IncidentDefaultValues["AssignedToId"], "Incident");
			SaveOnTimePluginDefaultValue(doc, "ProjectId", _ontimePluginSettings.IncidentDefaultValues["ProjectId"], "Incident");
			SaveOnTimePluginDefaultValue(doc, "StatusTypeId", _ontimePluginSettings.IncidentDefaultValues["StatusTypeId"], "Incident");
			SaveOnTimePluginDefaultValue(doc, "Name", _ontimePluginSettings.IncidentDefaultValues["Name"], "Incident");

			// Indent reformats the whole plugin file on every save. CloseOutput makes disposing
			// the writer close the file it created.
			XmlWriterSettings xmlSettings = new XmlWriterSettings();
			xmlSettings.Indent = true;
			xmlSettings.CloseOutput = true;
			using (XmlWriter writer = XmlWriter.Create(_ontimePluginSettingsPath, xmlSettings))
			{
				doc.WriteTo(writer);
			}
		}

		private void SaveOnTimePluginDefaultValue(XmlDocument doc, string settingName, string settingValue, string itemType)
		{
			SaveSetting(doc, settingName, settingValue, String.Format("/OnTimePlugin/settings/DefaultValues/{0}", itemType));
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Clicking the button takes focus from the current box, so that box's Validating handler
		/// runs first and its result counts here. Only controls that have run a Validating handler
		/// have an entry in _validationResults. Values that pass validation are already in
		/// _settings; this handler copies the rest.
		/// </summary>
		private void saveButton_Click(object sender, EventArgs e)
		{
			// Lists the ErrorProvider text of each failing control, one "- message" line each, and
			// returns without saving anything.
			if (_validationResults.ContainsValue(false))
			{
				StringBuilder errorList = new StringBuilder();
				foreach (Control ctrl in _validationResults.Keys)
				{
					if (!_validationResults[ctrl])
						errorList.AppendLine(String.Format("- {0}", validationErrorProvider.GetError(ctrl)));
				}
				MessageBox.Show(String.Format("Please correct the specified errors.\r\n\r\n{0}", errorList.ToString()));
				return;
			}

			//no other validation has to occur on these controls
			_settings.SmtpServer = smtpServerTextBox.Text.Trim();
			_settings.SmtpUser = smtpUserTextBox.Text.Trim();
			_settings.SmtpPassword = smtpPasswordTextBox.Text.Trim();
			// Unlike the other text fields, the operator password is not trimmed, so leading and
			// trailing spaces are kept.
			_settings.OperatorPassword = operatorPasswordTextBox.Text;
			_settings.ChatAvailableImageUrl = chatAvailableImageUrlTextBox.Text.Trim();
			_settings.ChatUnavailableImageUrl = chatUnavailableImageUrlTextBox.Text.Trim();
			_settings.HeaderImageUrl = headerImageUrlTextBox.Text.Trim();
			_settings.AllowDelayedChatMail = allowDelayedChatMailCheckBox.Checked;
			_settings.AllowUserRating = allowUserRatingCheckBox.Checked;
			_settings.UnavailableUrl = unavailableUrlTextBox.Text.Trim();
			_settings.RequireUserInformation = requireUserInformationCheckBox.Checked;
			_settings.SendSummaryEmails = sendSummaryEmailCheckBox.Checked;
			_settings.ChatSummaryTime = chatSummaryTimeDateTimePicker.Value;
			_settings.AllowedDomains = allowedDomainsTextBox.Lines;
			_settings.GreetingMessage = greetingMessageTextBox.Text.Trim();
			
			SaveSettings();
		}

		/// <summary>
		/// Exits without writing, so any values the Validating handlers stored in _settings are
		/// discarded with it.
		/// </summary>
		private void cancelButton_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// Accepts only a positive Int32: "15" stores 15, while "0", "-3" or "abc" fail. e.Cancel
		/// is never set, so focus can still leave a failing box, and _settings keeps its last good
		/// value until the field passes.
		/// </summary>
		private void chatPollIntervalTextBox_Validating(object sender, CancelEventArgs e)
		{
			int val;
			Control txt = (Control) sender;

			if (!Int32.TryParse(chatPollIntervalTextBox.Text, out val) || val <= 0)
			{
				validationErrorProvider.SetError(txt, @"Please enter a valid value for the Chat Poll Interval.");
				_validationResults[txt] = false;
				return;
			}

			_settings.ChatPollInterval = val;

			validationErrorProvider.SetError(txt, String.Empty);
			_validationResults[txt] = true;
		}

		/// <summary>
		/// Uses the same positive-integer rule as the poll interval and stores into
		/// ChatPollWaitDelay.
		/// </summary>
		private void chatPollWaitDelayTextBox_Validating(object sender, CancelEventArgs e)
		{
			int val;
			Control txt = (Control) sender;

			if (!Int32.TryParse(chatPollWaitDelayTextBox.Text, out val) || val <= 0)
			{
				validationErrorProvider.SetError(txt, @"Please enter a valid value for the Chat Poll Wait Delay.");
				_validationResults[txt] = false;
				return;
			}

			_settings.ChatPollWaitDelay = val;

			validationErrorProvider.SetError(txt, String.Empty);
			_validationResults[txt] = true;
		}

		/// <summary>
		/// Any positive Int32 passes here, with no upper bound applied to the port number.
		/// </summary>
		private void smtpPortTextBox_Validating(object sender, CancelEventArgs e)
		{
			int val;
			Control txt = (Control) sender;

			if (!Int32.TryParse(smtpPortTextBox.Text, out val) || val <= 0)
			{
				validationErrorProvider.SetError(txt, @"Please enter a valid value for the Smtp Port.");
				_validationResults[txt] = false;
				return;
			}

			_settings.SmtpPort = val;

			validationErrorProvider.SetError(txt, String.Empty);
			_validationResults[txt] = true;
		}

		/// <summary>
		/// The trimmed text is both checked and stored, so surrounding spaces never reach the file.
		/// </summary>
		private void notifyEmailTextBox_Validating(object sender, CancelEventArgs e)
		{
			Control txt = (Control) sender;

			try
			{
				//MailAddress.ctor(string)
				// throws an ArgumentNullException on a null value
				// throws an ArgumentException on an empty string
				// throws a FormatException on an invalid string
				// otherwise, success
				new MailAddress(notifyEmailTextBox.Text.Trim());

				validationErrorProvider.SetError(txt, String.Empty);
				_settings.NotifyEmail = notifyEmailTextBox.Text.Trim();
				_validationResults[txt] = true;
			}
			catch
			{
				validationErrorProvider.SetError(txt, @"Please enter a valid value for the Notification Email.");
				_validationResults[txt] = false;
			}
		}

		/// <summary>
		/// Uses the same MailAddress parse-and-store pattern as the notify address, for the sender
		/// address.
		/// </summary>
		private void notifyEmailFromTextBox_Validating(object sender, CancelEventArgs e)
		{
			Control txt = (Control) sender;

			try
			{
				//MailAddress.ctor(string)
				// throws an ArgumentNullException on a null value
				// throws a ArgumentException on an empty string
				// throws a FormatException on an invalid string
				// otherwise, success
				new MailAddress(notifyEmailFromTextBox.Text.Trim());
				
				validationErrorProvider.SetError(txt, String.Empty);
				_settings.NotifyEmailFrom = notifyEmailFromTextBox.Text.Trim();
				_validationResults[txt] = true;
			}
			catch
			{
				validationErrorProvider.SetError(txt, @"Please enter a valid value for the From Notification Email.");
				_validationResults[txt] = false;
			}
		}

		/// <summary>
		/// Zero is rejected along with negatives, using the same rule as the other numeric fields.
		/// </summary>
		private void chatRequestPollTextBox_Validating(object sender, CancelEventArgs e)
		{
			int val;
			Control txt = (Control)sender;

			if (!Int32.TryParse(chatRequestPollTextBox.Text, out val) || val <= 0)
			{
				validationErrorProvider.SetError(txt, @"Please enter a valid value for the Chat Request Poll Interval.");
				_validationResults[txt] = false;
				return;
			}

			_settings.ChatRequestPoll = val;

			validationErrorProvider.SetError(txt, String.Empty);
			_validationResults[txt] = true;
		}

		/// <summary>
		/// Uses the same positive-integer rule and stores into ClearChatsAfter.
		/// </summary>
		private void clearChatsAfterTextBox_Validating(object sender, CancelEventArgs e)
		{
			int val;
			Control txt = (Control) sender;

			if (!Int32.TryParse(clearChatsAfterTextBox.Text, out val) || val <= 0)
			{
				validationErrorProvider.SetError(txt, @"Please enter a valid value for the Clear Chats After.");
				_validationResults[txt] = false;
				return;
			}

			_settings.ClearChatsAfter = val;

			validationErrorProvider.SetError(txt, String.Empty);
			_validationResults[txt] = true;
		}
		
		/// <summary>
		/// The Guid string constructor throws on a malformed value, which marks the field as
		/// failed. The parsed value goes straight into _ontimePluginSettings.SecurityGuid. This
		/// handler only runs when the plugin tab exists, which means the plugin settings were
		/// loaded.
		/// </summary>
		private void ontimePluginSdkGuidTextBox_Validating(object sender, CancelEventArgs e)
		{
			Control txt = (Control) sender;

			try
			{
				Guid g = new Guid(ontimePluginSdkGuidTextBox.Text.Trim());

				_ontimePluginSettings.SecurityGuid = g;
				validationErrorProvider.SetError(txt, String.Empty);
				_validationResults[txt] = true;
			}
			catch
			{
				validationErrorProvider.SetError(txt, @"Please enter a valid value for the OnTime SDK Guid.");
				_validationResults[txt] = false;
			}
		}

		/// <summary>
		/// Only enables or disables the picker; saveButton_Click stores the picker's value whether
		/// or not it is enabled.
		/// </summary>
		private void sendSummaryEmailCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			chatSummaryTimeDateTimePicker.Enabled = sendSummaryEmailCheckBox.Checked;
		}

		/// <summary>
		/// The dialog gets _settings.Shortcuts and null hotkey and text. On OK, this handler
		/// rebuilds the list from _settings.Shortcuts, selects the returned hotkey, and marks the
		/// shortcuts for rewriting.
		/// </summary>
		private void addShortcutToolStripButton_Click(object sender, EventArgs e)
		{
			using (AddEditShortcutForm form = new AddEditShortcutForm(null, null, _settings.Shortcuts))
			{
				if(form.ShowDialog() == DialogResult.OK)
				{
					InitShortcuts(form.Hotkey);
					_shortcutsChanged = true;
				}
			}
		}
	
		private void editShortcutToolStripButton_Click(object sender, EventArgs e)
		{
			// The hotkey is read from the first column of the selected row; the button is enabled
			// only when exactly one row is selected.
			string hotkey = shortcutsListView.SelectedItems[0].SubItems[0].Text;
			Shortcut shortcut = _settings.Shortcuts.Find(
				delegate(Shortcut sc)
				{
					return sc.Hotkey.Equals(hotkey, StringComparison.OrdinalIgnoreCase);
				});
			
			// When no shortcut matches, Find returns the default value, and this check ends the
			// edit.
			if (!shortcut.IsInitialized)
				return;

			using (AddEditShortcutForm form = new AddEditShortcutForm(shortcut.Hotkey, shortcut.Text, _settings.Shortcuts))
			{
				if (form.ShowDialog() == DialogResult.OK)
				{
					InitShortcuts(form.Hotkey);
					_shortcutsChanged = true;
				}
			}
		}

		/// <summary>
		/// Asks for confirmation, then removes the shortcut from both the settings list and the
		/// list view, instead of rebuilding the list, so the two stay in step.
		/// </summary>
		private void deleteShortcutToolStripButton_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Are you sure you want to delete the selected shortcut?"
				, "Delete Shortcut?"
				, MessageBoxButtons.YesNo) == DialogResult.No)
				return;

			string hotkey = shortcutsListView.SelectedItems[0].SubItems[0].Text;
			Shortcut shortcut = _settings.Shortcuts.Find(
				delegate(Shortcut sc)
				{
					return sc.Hotkey.Equals(hotkey, StringComparison.OrdinalIgnoreCase);
				});

			if (!shortcut.IsInitialized)
				return;

			_settings.Shortcuts.Remove(shortcut);
			shortcutsListView.Items.RemoveAt(shortcutsListView.SelectedItems[0].Index);
			_shortcutsChanged = true;
		}

		/// <summary>
		/// MultiSelect is off, so a count of 1 means that a row is selected.
		/// </summary>
		private void shortcutsListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			editShortcutToolStripButton.Enabled = shortcutsListView.SelectedItems.Count == 1;
			deleteShortcutToolStripButton.Enabled = shortcutsListView.SelectedItems.Count == 1;
		}

		/// <summary>
		/// Hides any open tooltip, then moves focus to the first field of the new tab; the
		/// Shortcuts tab gets no explicit focus.
		/// </summary>
		private void mainTabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_lastControl != null)
				configToolTip.Hide(_lastControl);

			if (mainTabControl.SelectedTab == settingsTabPage)
			{
				chatPollIntervalTextBox.Focus();
				ActiveControl = chatPollIntervalTextBox;
			}
			else if(mainTabControl.SelectedTab == emailSettingsTabPage)
			{
				smtpServerTextBox.Focus();
				ActiveControl = smtpServerTextBox;
			}
			else if(mainTabControl.SelectedTab == ontimePluginTabPage)
				FocusOnTimePluginControls();
		}

		/// <summary>
		/// The focus change is queued with BeginInvoke so that it runs after the tab or panel
		/// switch has finished. It relies on a selected node, which CreateOnTimePluginSettingsMenu
		/// guarantees.
		/// </summary>
		private void FocusOnTimePluginControls()
		{
			MethodInvoker focusPlugin = delegate
			{
				switch (ontimePluginOptionsTreeView.SelectedNode.Tag.ToString())
				{
					case "General":
						ontimePluginSdkUrlTextBox.Focus();
						ActiveControl = ontimePluginSdkUrlTextBox;
						break;

					case "Defect":
						ontimePluginDefectAssignedToTextBox.Focus();
						ActiveControl = ontimePluginDefectAssignedToTextBox;
						break;

					case "Feature":
						ontimePluginFeatureAssignedToTextBox.Focus();
						ActiveControl = ontimePluginFeatureAssignedToTextBox;
						break;

					case "Task":
						ontimePluginTaskAssignedToTextBox.Focus();
						ActiveControl = ontimePluginTaskAssignedToTextBox;
						break;
					
					case "Incident":
						ontimePluginIncidentAssignedToTextBox.Focus();
						ActiveControl = ontimePluginIncidentAssignedToTextBox;
						break;
				}
			};

			BeginInvoke(focusPlugin);
		}

		private void shortcutsListView_DoubleClick(object sender, EventArgs e)
		{
			// A double-click on a row opens the same edit dialog as the Edit button.
			editShortcutToolStripButton_Click(sender, e);
		}

		/// <summary>
		/// Each field that takes focus shows its own tooltip text to the right of the control, at
		/// Width + 5 pixels across and 5 pixels down, for 5500 ms. Fields without tooltip text,
		/// such as the SMTP user and password boxes, clear _lastControl instead.
		/// </summary>
		private void settingControl_Enter(object sender, EventArgs e)
		{
			if (_lastControl != null)
				configToolTip.Hide(_lastControl);

			_lastControl = (Control) sender;

			string tip = configToolTip.GetToolTip(_lastControl);
			if (String.IsNullOrEmpty(tip))
			{
				_lastControl = null;
				return;
			}

			configToolTip.Show(tip, _lastControl, _lastControl.Width + 5, 5, 5500);

		}

		/// <summary>
		/// Sets the group title and shows the panel for the selected node's Tag. An unknown Tag
		/// leaves the current panel showing, but focus is still re-queued.
		/// </summary>
		private void ontimePluginOptionsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			switch (e.Node.Tag.ToString())
			{
				case "General":
					ontimePluginOptionsGroupBox.Text = "General Settings";
					ShowPanel(ontimeGeneralSettingsPanel);
					break;

				case "Defect":
					ontimePluginOptionsGroupBox.Text = "Defect Default Values";
					ShowPanel(ontimePluginDefectDefaultValuesPanel);
					break;

				case "Feature":
					ontimePluginOptionsGroupBox.Text = "Feature Default Values";
					ShowPanel(ontimePluginFeatureDefaultValuesPanel);
					break;

				case "Task":
					ontimePluginOptionsGroupBox.Text = "Task Default Values";
					ShowPanel(ontimePluginTaskDefaultValuesPanel);
					break;

				case "Incident":
					ontimePluginOptionsGroupBox.Text = "Incident Default Values";
					ShowPanel(ontimePluginIncidentDefaultValuesPanel);
					break;
			}

			FocusOnTimePluginControls();
		}

		/// <summary>
		/// Hides every Panel in the group box and then shows the chosen one. All five panels are
		/// docked Fill in the same area, so only the visible one shows.
		/// </summary>
		private void ShowPanel(Panel panel)
		{
			foreach (Control ctl in ontimePluginOptionsGroupBox.Controls)
			{
				if (ctl is Panel)
					ctl.Visible = false;
			}
				
			panel.Visible = true;
			panel.Dock = DockStyle.Fill;
		}
		#endregion
	}
}
