namespace VelneTia.Config
{
	partial class MainForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.settingsGroupBox = new System.Windows.Forms.GroupBox();
			this.label20 = new System.Windows.Forms.Label();
			this.allowedDomainsTextBox = new System.Windows.Forms.TextBox();
			this.requireUserInformationCheckBox = new System.Windows.Forms.CheckBox();
			this.allowUserRatingCheckBox = new System.Windows.Forms.CheckBox();
			this.allowDelayedChatMailCheckBox = new System.Windows.Forms.CheckBox();
			this.unavailableUrlTextBox = new System.Windows.Forms.TextBox();
			this.chatRequestPollTextBox = new System.Windows.Forms.TextBox();
			this.clearChatsAfterTextBox = new System.Windows.Forms.TextBox();
			this.greetingMessageTextBox = new System.Windows.Forms.TextBox();
			this.headerImageUrlTextBox = new System.Windows.Forms.TextBox();
			this.operatorPasswordTextBox = new System.Windows.Forms.TextBox();
			this.chatUnavailableImageUrlTextBox = new System.Windows.Forms.TextBox();
			this.label43 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.chatPollWaitDelayTextBox = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.chatAvailableImageUrlTextBox = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.chatPollIntervalTextBox = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.smtpPasswordTextBox = new System.Windows.Forms.TextBox();
			this.smtpServerTextBox = new System.Windows.Forms.TextBox();
			this.smtpUserTextBox = new System.Windows.Forms.TextBox();
			this.notifyEmailFromTextBox = new System.Windows.Forms.TextBox();
			this.smtpPortTextBox = new System.Windows.Forms.TextBox();
			this.notifyEmailTextBox = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.mainTabControl = new System.Windows.Forms.TabControl();
			this.settingsTabPage = new System.Windows.Forms.TabPage();
			this.emailSettingsTabPage = new System.Windows.Forms.TabPage();
			this.emailSettingsGroupBox = new System.Windows.Forms.GroupBox();
			this.sendSummaryEmailCheckBox = new System.Windows.Forms.CheckBox();
			this.chatSummaryTimeDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.label16 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.shortcutsTabPage = new System.Windows.Forms.TabPage();
			this.shortcutsGroupBox = new System.Windows.Forms.GroupBox();
			this.shortcutsListView = new System.Windows.Forms.ListView();
			this.hotkeyColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.textColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.shortcutsToolStrip = new System.Windows.Forms.ToolStrip();
			this.addShortcutToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.editShortcutToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.deleteShortcutToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.ontimePluginTabPage = new System.Windows.Forms.TabPage();
			this.ontimePluginOptionsGroupBox = new System.Windows.Forms.GroupBox();
			this.ontimePluginIncidentDefaultValuesPanel = new System.Windows.Forms.Panel();
			this.label31 = new System.Windows.Forms.Label();
			this.ontimePluginIncidentNameTextBox = new System.Windows.Forms.TextBox();
			this.ontimePluginIncidentStatusTextBox = new System.Windows.Forms.TextBox();
			this.ontimePluginIncidentProjectTextBox = new System.Windows.Forms.TextBox();
			this.ontimePluginIncidentAssignedToTextBox = new System.Windows.Forms.TextBox();
			this.label32 = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.ontimePluginTaskDefaultValuesPanel = new System.Windows.Forms.Panel();
			this.label41 = new System.Windows.Forms.Label();
			this.ontimePluginTaskNameTextBox = new System.Windows.Forms.TextBox();
			this.ontimePluginTaskProjectTextBox = new System.Windows.Forms.TextBox();
			this.ontimePluginTaskAssignedToTextBox = new System.Windows.Forms.TextBox();
			this.label42 = new System.Windows.Forms.Label();
			this.label44 = new System.Windows.Forms.Label();
			this.label45 = new System.Windows.Forms.Label();
			this.ontimePluginFeatureDefaultValuesPanel = new System.Windows.Forms.Panel();
			this.label36 = new System.Windows.Forms.Label();
			this.ontimePluginFeatureNameTextBox = new System.Windows.Forms.TextBox();
			this.ontimePluginFeatureStatusTextBox = new System.Windows.Forms.TextBox();
			this.ontimePluginFeatureProjectTextBox = new System.Windows.Forms.TextBox();
			this.ontimePluginFeatureAssignedToTextBox = new System.Windows.Forms.TextBox();
			this.label37 = new System.Windows.Forms.Label();
			this.label38 = new System.Windows.Forms.Label();
			this.label39 = new System.Windows.Forms.Label();
			this.label40 = new System.Windows.Forms.Label();
			this.ontimePluginDefectDefaultValuesPanel = new System.Windows.Forms.Panel();
			this.label30 = new System.Windows.Forms.Label();
			this.ontimePluginDefectNameTextBox = new System.Windows.Forms.TextBox();
			this.ontimePluginDefectStatusTextBox = new System.Windows.Forms.TextBox();
			this.ontimePluginDefectProjectTextBox = new System.Windows.Forms.TextBox();
			this.ontimePluginDefectAssignedToTextBox = new System.Windows.Forms.TextBox();
			this.label29 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.ontimeGeneralSettingsPanel = new System.Windows.Forms.Panel();
			this.ontimePluginWebUrlTextBox = new System.Windows.Forms.TextBox();
			this.ontimePluginSdkGuidTextBox = new System.Windows.Forms.TextBox();
			this.ontimePluginSdkUrlTextBox = new System.Windows.Forms.TextBox();
			this.ontimePluginDetailFieldsHtmlCheckBox = new System.Windows.Forms.CheckBox();
			this.label25 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.ontimePluginOptionsTreeView = new System.Windows.Forms.TreeView();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.configToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.buttonPanel = new System.Windows.Forms.Panel();
			this.cancelButton = new System.Windows.Forms.Button();
			this.saveButton = new System.Windows.Forms.Button();
			this.validationErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.settingsGroupBox.SuspendLayout();
			this.mainTabControl.SuspendLayout();
			this.settingsTabPage.SuspendLayout();
			this.emailSettingsTabPage.SuspendLayout();
			this.emailSettingsGroupBox.SuspendLayout();
			this.shortcutsTabPage.SuspendLayout();
			this.shortcutsGroupBox.SuspendLayout();
			this.shortcutsToolStrip.SuspendLayout();
			this.ontimePluginTabPage.SuspendLayout();
			this.ontimePluginOptionsGroupBox.SuspendLayout();
			this.ontimePluginIncidentDefaultValuesPanel.SuspendLayout();
			this.ontimePluginTaskDefaultValuesPanel.SuspendLayout();
			this.ontimePluginFeatureDefaultValuesPanel.SuspendLayout();
			this.ontimePluginDefectDefaultValuesPanel.SuspendLayout();
			this.ontimeGeneralSettingsPanel.SuspendLayout();
			this.buttonPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.validationErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// settingsGroupBox
			// 
			this.settingsGroupBox.Controls.Add(this.label20);
			this.settingsGroupBox.Controls.Add(this.allowedDomainsTextBox);
			this.settingsGroupBox.Controls.Add(this.requireUserInformationCheckBox);
			this.settingsGroupBox.Controls.Add(this.allowUserRatingCheckBox);
			this.settingsGroupBox.Controls.Add(this.allowDelayedChatMailCheckBox);
			this.settingsGroupBox.Controls.Add(this.unavailableUrlTextBox);
			this.settingsGroupBox.Controls.Add(this.chatRequestPollTextBox);
			this.settingsGroupBox.Controls.Add(this.clearChatsAfterTextBox);
			this.settingsGroupBox.Controls.Add(this.greetingMessageTextBox);
			this.settingsGroupBox.Controls.Add(this.headerImageUrlTextBox);
			this.settingsGroupBox.Controls.Add(this.operatorPasswordTextBox);
			this.settingsGroupBox.Controls.Add(this.chatUnavailableImageUrlTextBox);
			this.settingsGroupBox.Controls.Add(this.label43);
			this.settingsGroupBox.Controls.Add(this.label19);
			this.settingsGroupBox.Controls.Add(this.chatPollWaitDelayTextBox);
			this.settingsGroupBox.Controls.Add(this.label15);
			this.settingsGroupBox.Controls.Add(this.label18);
			this.settingsGroupBox.Controls.Add(this.chatAvailableImageUrlTextBox);
			this.settingsGroupBox.Controls.Add(this.label17);
			this.settingsGroupBox.Controls.Add(this.label13);
			this.settingsGroupBox.Controls.Add(this.label14);
			this.settingsGroupBox.Controls.Add(this.chatPollIntervalTextBox);
			this.settingsGroupBox.Controls.Add(this.label12);
			this.settingsGroupBox.Controls.Add(this.label9);
			this.settingsGroupBox.Controls.Add(this.label11);
			this.settingsGroupBox.Controls.Add(this.label2);
			this.settingsGroupBox.Controls.Add(this.label10);
			this.settingsGroupBox.Controls.Add(this.label1);
			this.settingsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.settingsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.settingsGroupBox.Location = new System.Drawing.Point(3, 3);
			this.settingsGroupBox.Name = "settingsGroupBox";
			this.settingsGroupBox.Size = new System.Drawing.Size(499, 440);
			this.settingsGroupBox.TabIndex = 0;
			this.settingsGroupBox.TabStop = false;
			this.settingsGroupBox.Text = "VelneTia Settings";
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label20.Location = new System.Drawing.Point(87, 353);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(91, 13);
			this.label20.TabIndex = 4;
			this.label20.Text = "Allowed Domains:";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// allowedDomainsTextBox
			// 
			this.allowedDomainsTextBox.Location = new System.Drawing.Point(184, 350);
			this.allowedDomainsTextBox.Multiline = true;
			this.allowedDomainsTextBox.Name = "allowedDomainsTextBox";
			this.allowedDomainsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.allowedDomainsTextBox.Size = new System.Drawing.Size(198, 77);
			this.allowedDomainsTextBox.TabIndex = 23;
			this.configToolTip.SetToolTip(this.allowedDomainsTextBox, "A list of domains allowed to use the client javascript.\r\nEnter one domain per line, leave blank to not perform\r\ndomain validation.");
			this.allowedDomainsTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// requireUserInformationCheckBox
			// 
			this.requireUserInformationCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.requireUserInformationCheckBox.Location = new System.Drawing.Point(184, 299);
			this.requireUserInformationCheckBox.Name = "requireUserInformationCheckBox";
			this.requireUserInformationCheckBox.Size = new System.Drawing.Size(16, 18);
			this.requireUserInformationCheckBox.TabIndex = 21;
			this.configToolTip.SetToolTip(this.requireUserInformationCheckBox, "Check this to require the user to enter their name and\r\na question before they start a chat. Clearing it will\r\ntake them directly to a chat session.");
			this.requireUserInformationCheckBox.UseVisualStyleBackColor = true;
			this.requireUserInformationCheckBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// allowUserRatingCheckBox
			// 
			this.allowUserRatingCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.allowUserRatingCheckBox.Location = new System.Drawing.Point(184, 273);
			this.allowUserRatingCheckBox.Name = "allowUserRatingCheckBox";
			this.allowUserRatingCheckBox.Size = new System.Drawing.Size(16, 18);
			this.allowUserRatingCheckBox.TabIndex = 20;
			this.configToolTip.SetToolTip(this.allowUserRatingCheckBox, "Check this to allow users to rate their chat sessions\r\nfrom 1 to 5 after the chat is completed.");
			this.allowUserRatingCheckBox.UseVisualStyleBackColor = true;
			this.allowUserRatingCheckBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// allowDelayedChatMailCheckBox
			// 
			this.allowDelayedChatMailCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.allowDelayedChatMailCheckBox.Location = new System.Drawing.Point(184, 247);
			this.allowDelayedChatMailCheckBox.Name = "allowDelayedChatMailCheckBox";
			this.allowDelayedChatMailCheckBox.Size = new System.Drawing.Size(16, 18);
			this.allowDelayedChatMailCheckBox.TabIndex = 19;
			this.configToolTip.SetToolTip(this.allowDelayedChatMailCheckBox, "Check this checkbox to allow users to email your site\r\ndirectly (at the Notify Email Address setting) when\r\nan operator doesn\'t join a chat after the Chat Wait Delay\r\nsetting specified above.");
			this.allowDelayedChatMailCheckBox.UseVisualStyleBackColor = true;
			this.allowDelayedChatMailCheckBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// unavailableUrlTextBox
			// 
			this.unavailableUrlTextBox.Location = new System.Drawing.Point(184, 221);
			this.unavailableUrlTextBox.Name = "unavailableUrlTextBox";
			this.unavailableUrlTextBox.Size = new System.Drawing.Size(231, 20);
			this.unavailableUrlTextBox.TabIndex = 18;
			this.configToolTip.SetToolTip(this.unavailableUrlTextBox, "Absolute URL of a location to take the user to when\r\nthey click on the unavailable chat image. Leave this\r\nvalue blank to not redirect the user.");
			this.unavailableUrlTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// chatRequestPollTextBox
			// 
			this.chatRequestPollTextBox.Location = new System.Drawing.Point(184, 169);
			this.chatRequestPollTextBox.Name = "chatRequestPollTextBox";
			this.chatRequestPollTextBox.Size = new System.Drawing.Size(38, 20);
			this.chatRequestPollTextBox.TabIndex = 16;
			this.configToolTip.SetToolTip(this.chatRequestPollTextBox, "How frequently, in seconds, the chat request control\r\nwill poll the server to see if an operator is available. Set\r\nthis value to 0 to turn off polling.");
			this.chatRequestPollTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			this.chatRequestPollTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.chatRequestPollTextBox_Validating);
			// 
			// clearChatsAfterTextBox
			// 
			this.clearChatsAfterTextBox.Location = new System.Drawing.Point(184, 195);
			this.clearChatsAfterTextBox.Name = "clearChatsAfterTextBox";
			this.clearChatsAfterTextBox.Size = new System.Drawing.Size(38, 20);
			this.clearChatsAfterTextBox.TabIndex = 17;
			this.configToolTip.SetToolTip(this.clearChatsAfterTextBox, "How long, in days, chat data will be stored in memory.");
			this.clearChatsAfterTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			this.clearChatsAfterTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.clearChatsAfterTextBox_Validating);
			// 
			// greetingMessageTextBox
			// 
			this.greetingMessageTextBox.Location = new System.Drawing.Point(184, 324);
			this.greetingMessageTextBox.Name = "greetingMessageTextBox";
			this.greetingMessageTextBox.Size = new System.Drawing.Size(309, 20);
			this.greetingMessageTextBox.TabIndex = 22;
			this.configToolTip.SetToolTip(this.greetingMessageTextBox, "Greeting message displayed to a user when\r\na new chat session begins.");
			this.greetingMessageTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// headerImageUrlTextBox
			// 
			this.headerImageUrlTextBox.Location = new System.Drawing.Point(184, 143);
			this.headerImageUrlTextBox.Name = "headerImageUrlTextBox";
			this.headerImageUrlTextBox.Size = new System.Drawing.Size(231, 20);
			this.headerImageUrlTextBox.TabIndex = 15;
			this.configToolTip.SetToolTip(this.headerImageUrlTextBox, "Relative URL to an image to use for a header. Note that\r\ncertain styles may need to be updated if this value\r\nis changed.");
			this.headerImageUrlTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// operatorPasswordTextBox
			// 
			this.operatorPasswordTextBox.Location = new System.Drawing.Point(184, 65);
			this.operatorPasswordTextBox.Name = "operatorPasswordTextBox";
			this.operatorPasswordTextBox.Size = new System.Drawing.Size(110, 20);
			this.operatorPasswordTextBox.TabIndex = 12;
			this.configToolTip.SetToolTip(this.operatorPasswordTextBox, "The password all operators will use to log in to VelneTia.");
			this.operatorPasswordTextBox.UseSystemPasswordChar = true;
			this.operatorPasswordTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// chatUnavailableImageUrlTextBox
			// 
			this.chatUnavailableImageUrlTextBox.Location = new System.Drawing.Point(184, 117);
			this.chatUnavailableImageUrlTextBox.Name = "chatUnavailableImageUrlTextBox";
			this.chatUnavailableImageUrlTextBox.Size = new System.Drawing.Size(231, 20);
			this.chatUnavailableImageUrlTextBox.TabIndex = 14;
			this.configToolTip.SetToolTip(this.chatUnavailableImageUrlTextBox, "URL for an image to show when an operator is not\r\navailable for a chat. Leave this value blank to render\r\nnothing when no operator is available.");
			this.chatUnavailableImageUrlTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// label43
			// 
			this.label43.AutoSize = true;
			this.label43.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label43.Location = new System.Drawing.Point(82, 327);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(96, 13);
			this.label43.TabIndex = 0;
			this.label43.Text = "Greeting Message:";
			this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label19.Location = new System.Drawing.Point(51, 301);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(127, 13);
			this.label19.TabIndex = 0;
			this.label19.Text = "Require User Information:";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chatPollWaitDelayTextBox
			// 
			this.chatPollWaitDelayTextBox.Location = new System.Drawing.Point(184, 39);
			this.chatPollWaitDelayTextBox.Name = "chatPollWaitDelayTextBox";
			this.chatPollWaitDelayTextBox.Size = new System.Drawing.Size(38, 20);
			this.chatPollWaitDelayTextBox.TabIndex = 11;
			this.configToolTip.SetToolTip(this.chatPollWaitDelayTextBox, "How long, in seconds, to keep a user\r\nwaiting for a chat before asking them if\r\nthey want to continue waiting.");
			this.chatPollWaitDelayTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			this.chatPollWaitDelayTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.chatPollWaitDelayTextBox_Validating);
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label15.Location = new System.Drawing.Point(96, 224);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(82, 13);
			this.label15.TabIndex = 0;
			this.label15.Text = "Unavailable Url:";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label18.Location = new System.Drawing.Point(54, 249);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(124, 13);
			this.label18.TabIndex = 0;
			this.label18.Text = "Allow Delayed Chat Mail:";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chatAvailableImageUrlTextBox
			// 
			this.chatAvailableImageUrlTextBox.Location = new System.Drawing.Point(184, 91);
			this.chatAvailableImageUrlTextBox.Name = "chatAvailableImageUrlTextBox";
			this.chatAvailableImageUrlTextBox.Size = new System.Drawing.Size(231, 20);
			this.chatAvailableImageUrlTextBox.TabIndex = 13;
			this.configToolTip.SetToolTip(this.chatAvailableImageUrlTextBox, "URL for an image to show when an\r\noperator is available for a chat.");
			this.chatAvailableImageUrlTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label17.Location = new System.Drawing.Point(84, 275);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(94, 13);
			this.label17.TabIndex = 0;
			this.label17.Text = "Allow User Rating:";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label13.Location = new System.Drawing.Point(9, 172);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(169, 13);
			this.label13.TabIndex = 0;
			this.label13.Text = "Chat Request Control Poll Interval:";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label14.Location = new System.Drawing.Point(89, 198);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(89, 13);
			this.label14.TabIndex = 0;
			this.label14.Text = "Clear Chats After:";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chatPollIntervalTextBox
			// 
			this.chatPollIntervalTextBox.Location = new System.Drawing.Point(184, 13);
			this.chatPollIntervalTextBox.Name = "chatPollIntervalTextBox";
			this.chatPollIntervalTextBox.Size = new System.Drawing.Size(38, 20);
			this.chatPollIntervalTextBox.TabIndex = 10;
			this.configToolTip.SetToolTip(this.chatPollIntervalTextBox, "How frequently the VelneTia application\r\npolls the server for data.");
			this.chatPollIntervalTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			this.chatPollIntervalTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.chatPollIntervalTextBox_Validating);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label12.Location = new System.Drawing.Point(85, 146);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(93, 13);
			this.label12.TabIndex = 0;
			this.label12.Text = "Header Image Url:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label9.Location = new System.Drawing.Point(78, 68);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(100, 13);
			this.label9.TabIndex = 0;
			this.label9.Text = "Operator Password:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label11.Location = new System.Drawing.Point(39, 120);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(139, 13);
			this.label11.TabIndex = 0;
			this.label11.Text = "Chat Unavailable Image Url:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Location = new System.Drawing.Point(91, 42);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(87, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Chat Wait Delay:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label10.Location = new System.Drawing.Point(52, 94);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(126, 13);
			this.label10.TabIndex = 0;
			this.label10.Text = "Chat Available Image Url:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.Location = new System.Drawing.Point(88, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Chat Poll Interval:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// smtpPasswordTextBox
			// 
			this.smtpPasswordTextBox.Location = new System.Drawing.Point(184, 91);
			this.smtpPasswordTextBox.Name = "smtpPasswordTextBox";
			this.smtpPasswordTextBox.Size = new System.Drawing.Size(110, 20);
			this.smtpPasswordTextBox.TabIndex = 3;
			this.smtpPasswordTextBox.UseSystemPasswordChar = true;
			this.smtpPasswordTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// smtpServerTextBox
			// 
			this.smtpServerTextBox.Location = new System.Drawing.Point(184, 13);
			this.smtpServerTextBox.Name = "smtpServerTextBox";
			this.smtpServerTextBox.Size = new System.Drawing.Size(110, 20);
			this.smtpServerTextBox.TabIndex = 0;
			this.configToolTip.SetToolTip(this.smtpServerTextBox, "The SMTP server used to send chat logs and other\r\nemail communication. Leave this value blank to use\r\nthe SMTP settings specified in the <system.net />\r\nconfiguration section.");
			this.smtpServerTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// smtpUserTextBox
			// 
			this.smtpUserTextBox.Location = new System.Drawing.Point(184, 65);
			this.smtpUserTextBox.Name = "smtpUserTextBox";
			this.smtpUserTextBox.Size = new System.Drawing.Size(110, 20);
			this.smtpUserTextBox.TabIndex = 2;
			this.smtpUserTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// notifyEmailFromTextBox
			// 
			this.notifyEmailFromTextBox.Location = new System.Drawing.Point(184, 143);
			this.notifyEmailFromTextBox.Name = "notifyEmailFromTextBox";
			this.notifyEmailFromTextBox.Size = new System.Drawing.Size(190, 20);
			this.notifyEmailFromTextBox.TabIndex = 5;
			this.configToolTip.SetToolTip(this.notifyEmailFromTextBox, "The email address that chat logs and other emails are sent from.");
			this.notifyEmailFromTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			this.notifyEmailFromTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.notifyEmailFromTextBox_Validating);
			// 
			// smtpPortTextBox
			// 
			this.smtpPortTextBox.Location = new System.Drawing.Point(184, 39);
			this.smtpPortTextBox.Name = "smtpPortTextBox";
			this.smtpPortTextBox.Size = new System.Drawing.Size(38, 20);
			this.smtpPortTextBox.TabIndex = 1;
			this.configToolTip.SetToolTip(this.smtpPortTextBox, "The port to use for your SMTP server.");
			this.smtpPortTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			this.smtpPortTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.smtpPortTextBox_Validating);
			// 
			// notifyEmailTextBox
			// 
			this.notifyEmailTextBox.Location = new System.Drawing.Point(184, 117);
			this.notifyEmailTextBox.Name = "notifyEmailTextBox";
			this.notifyEmailTextBox.Size = new System.Drawing.Size(190, 20);
			this.notifyEmailTextBox.TabIndex = 4;
			this.configToolTip.SetToolTip(this.notifyEmailTextBox, "The email address to send chat logs and other emails to.");
			this.notifyEmailTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			this.notifyEmailTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.notifyEmailTextBox_Validating);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label6.Location = new System.Drawing.Point(95, 94);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(83, 13);
			this.label6.TabIndex = 0;
			this.label6.Text = "Smtp Password:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label3.Location = new System.Drawing.Point(110, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(68, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Smtp Server:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label8.Location = new System.Drawing.Point(76, 146);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(102, 13);
			this.label8.TabIndex = 0;
			this.label8.Text = "From Email Address:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label5.Location = new System.Drawing.Point(119, 68);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(59, 13);
			this.label5.TabIndex = 0;
			this.label5.Text = "Smtp User:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label7.Location = new System.Drawing.Point(72, 120);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(106, 13);
			this.label7.TabIndex = 0;
			this.label7.Text = "Notify Email Address:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Location = new System.Drawing.Point(122, 42);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 13);
			this.label4.TabIndex = 0;
			this.label4.Text = "Smtp Port:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// mainTabControl
			// 
			this.mainTabControl.Controls.Add(this.settingsTabPage);
			this.mainTabControl.Controls.Add(this.emailSettingsTabPage);
			this.mainTabControl.Controls.Add(this.shortcutsTabPage);
			this.mainTabControl.Controls.Add(this.ontimePluginTabPage);
			this.mainTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainTabControl.Location = new System.Drawing.Point(0, 0);
			this.mainTabControl.Name = "mainTabControl";
			this.mainTabControl.SelectedIndex = 0;
			this.mainTabControl.Size = new System.Drawing.Size(513, 472);
			this.mainTabControl.TabIndex = 0;
			this.mainTabControl.SelectedIndexChanged += new System.EventHandler(this.mainTabControl_SelectedIndexChanged);
			// 
			// settingsTabPage
			// 
			this.settingsTabPage.Controls.Add(this.settingsGroupBox);
			this.settingsTabPage.Location = new System.Drawing.Point(4, 22);
			this.settingsTabPage.Name = "settingsTabPage";
			this.settingsTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.settingsTabPage.Size = new System.Drawing.Size(505, 446);
			this.settingsTabPage.TabIndex = 0;
			this.settingsTabPage.Text = "Settings";
			// 
			// emailSettingsTabPage
			// 
			this.emailSettingsTabPage.Controls.Add(this.emailSettingsGroupBox);
			this.emailSettingsTabPage.Location = new System.Drawing.Point(4, 22);
			this.emailSettingsTabPage.Name = "emailSettingsTabPage";
			this.emailSettingsTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.emailSettingsTabPage.Size = new System.Drawing.Size(505, 446);
			this.emailSettingsTabPage.TabIndex = 2;
			this.emailSettingsTabPage.Text = "Email Settings";
			// 
			// emailSettingsGroupBox
			// 
			this.emailSettingsGroupBox.Controls.Add(this.sendSummaryEmailCheckBox);
			this.emailSettingsGroupBox.Controls.Add(this.chatSummaryTimeDateTimePicker);
			this.emailSettingsGroupBox.Controls.Add(this.label16);
			this.emailSettingsGroupBox.Controls.Add(this.smtpUserTextBox);
			this.emailSettingsGroupBox.Controls.Add(this.smtpPasswordTextBox);
			this.emailSettingsGroupBox.Controls.Add(this.smtpPortTextBox);
			this.emailSettingsGroupBox.Controls.Add(this.notifyEmailFromTextBox);
			this.emailSettingsGroupBox.Controls.Add(this.smtpServerTextBox);
			this.emailSettingsGroupBox.Controls.Add(this.label3);
			this.emailSettingsGroupBox.Controls.Add(this.label4);
			this.emailSettingsGroupBox.Controls.Add(this.notifyEmailTextBox);
			this.emailSettingsGroupBox.Controls.Add(this.label5);
			this.emailSettingsGroupBox.Controls.Add(this.label6);
			this.emailSettingsGroupBox.Controls.Add(this.label7);
			this.emailSettingsGroupBox.Controls.Add(this.label21);
			this.emailSettingsGroupBox.Controls.Add(this.label8);
			this.emailSettingsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.emailSettingsGroupBox.Location = new System.Drawing.Point(3, 3);
			this.emailSettingsGroupBox.Name = "emailSettingsGroupBox";
			this.emailSettingsGroupBox.Size = new System.Drawing.Size(499, 440);
			this.emailSettingsGroupBox.TabIndex = 0;
			this.emailSettingsGroupBox.TabStop = false;
			this.emailSettingsGroupBox.Text = "Email Settings";
			// 
			// sendSummaryEmailCheckBox
			// 
			this.sendSummaryEmailCheckBox.Location = new System.Drawing.Point(184, 169);
			this.sendSummaryEmailCheckBox.Name = "sendSummaryEmailCheckBox";
			this.sendSummaryEmailCheckBox.Size = new System.Drawing.Size(15, 14);
			this.sendSummaryEmailCheckBox.TabIndex = 6;
			this.configToolTip.SetToolTip(this.sendSummaryEmailCheckBox, "Check this to send the summary emails\r\nat a specified time.");
			this.sendSummaryEmailCheckBox.UseVisualStyleBackColor = true;
			this.sendSummaryEmailCheckBox.Enter += new System.EventHandler(this.settingControl_Enter);
			this.sendSummaryEmailCheckBox.CheckedChanged += new System.EventHandler(this.sendSummaryEmailCheckBox_CheckedChanged);
			// 
			// chatSummaryTimeDateTimePicker
			// 
			this.chatSummaryTimeDateTimePicker.Enabled = false;
			this.chatSummaryTimeDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.chatSummaryTimeDateTimePicker.Location = new System.Drawing.Point(184, 195);
			this.chatSummaryTimeDateTimePicker.Name = "chatSummaryTimeDateTimePicker";
			this.chatSummaryTimeDateTimePicker.ShowUpDown = true;
			this.chatSummaryTimeDateTimePicker.Size = new System.Drawing.Size(107, 20);
			this.chatSummaryTimeDateTimePicker.TabIndex = 7;
			this.configToolTip.SetToolTip(this.chatSummaryTimeDateTimePicker, "The time of day to send the chat summary email.");
			this.chatSummaryTimeDateTimePicker.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label16.Location = new System.Drawing.Point(46, 198);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(132, 13);
			this.label16.TabIndex = 10;
			this.label16.Text = "Chat Summary Email Time:";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label21.Location = new System.Drawing.Point(64, 169);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(114, 13);
			this.label21.TabIndex = 0;
			this.label21.Text = "Send Summary Emails:";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// shortcutsTabPage
			// 
			this.shortcutsTabPage.Controls.Add(this.shortcutsGroupBox);
			this.shortcutsTabPage.Location = new System.Drawing.Point(4, 22);
			this.shortcutsTabPage.Name = "shortcutsTabPage";
			this.shortcutsTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.shortcutsTabPage.Size = new System.Drawing.Size(505, 446);
			this.shortcutsTabPage.TabIndex = 1;
			this.shortcutsTabPage.Text = "Shortcuts";
			// 
			// shortcutsGroupBox
			// 
			this.shortcutsGroupBox.Controls.Add(this.shortcutsListView);
			this.shortcutsGroupBox.Controls.Add(this.shortcutsToolStrip);
			this.shortcutsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.shortcutsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.shortcutsGroupBox.Location = new System.Drawing.Point(3, 3);
			this.shortcutsGroupBox.Name = "shortcutsGroupBox";
			this.shortcutsGroupBox.Size = new System.Drawing.Size(499, 440);
			this.shortcutsGroupBox.TabIndex = 2;
			this.shortcutsGroupBox.TabStop = false;
			this.shortcutsGroupBox.Text = "Shortcuts";
			// 
			// shortcutsListView
			// 
			this.shortcutsListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.hotkeyColumnHeader,
			this.textColumnHeader});
			this.shortcutsListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.shortcutsListView.FullRowSelect = true;
			this.shortcutsListView.GridLines = true;
			this.shortcutsListView.HideSelection = false;
			this.shortcutsListView.Location = new System.Drawing.Point(3, 41);
			this.shortcutsListView.MultiSelect = false;
			this.shortcutsListView.Name = "shortcutsListView";
			this.shortcutsListView.Size = new System.Drawing.Size(493, 396);
			this.shortcutsListView.TabIndex = 1;
			this.shortcutsListView.UseCompatibleStateImageBehavior = false;
			this.shortcutsListView.View = System.Windows.Forms.View.Details;
			this.shortcutsListView.SelectedIndexChanged += new System.EventHandler(this.shortcutsListView_SelectedIndexChanged);
			this.shortcutsListView.DoubleClick += new System.EventHandler(this.shortcutsListView_DoubleClick);
			// 
			// hotkeyColumnHeader
			// 
			this.hotkeyColumnHeader.Text = "Hotkey";
			// 
			// textColumnHeader
			// 
			this.textColumnHeader.Text = "Shortcut Text";
			this.textColumnHeader.Width = 417;
			// 
			// shortcutsToolStrip
			// 
			this.shortcutsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.shortcutsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.addShortcutToolStripButton,
			this.editShortcutToolStripButton,
			this.deleteShortcutToolStripButton});
			this.shortcutsToolStrip.Location = new System.Drawing.Point(3, 16);
			this.shortcutsToolStrip.Name = "shortcutsToolStrip";
			this.shortcutsToolStrip.Size = new System.Drawing.Size(493, 25);
			this.shortcutsToolStrip.TabIndex = 0;
			this.shortcutsToolStrip.Text = "toolStrip1";
			// 
			// addShortcutToolStripButton
			// 
			this.addShortcutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.addShortcutToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("addShortcutToolStripButton.Image")));
			this.addShortcutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.addShortcutToolStripButton.Name = "addShortcutToolStripButton";
			this.addShortcutToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.addShortcutToolStripButton.Text = "Add shortcut";
			this.addShortcutToolStripButton.Click += new System.EventHandler(this.addShortcutToolStripButton_Click);
			// 
			// editShortcutToolStripButton
			// 
			this.editShortcutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.editShortcutToolStripButton.Enabled = false;
			this.editShortcutToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("editShortcutToolStripButton.Image")));
			this.editShortcutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.editShortcutToolStripButton.Name = "editShortcutToolStripButton";
			this.editShortcutToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.editShortcutToolStripButton.Text = "Edit shortcut";
			this.editShortcutToolStripButton.Click += new System.EventHandler(this.editShortcutToolStripButton_Click);
			// 
			// deleteShortcutToolStripButton
			// 
			this.deleteShortcutToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.deleteShortcutToolStripButton.Enabled = false;
			this.deleteShortcutToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteShortcutToolStripButton.Image")));
			this.deleteShortcutToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.deleteShortcutToolStripButton.Name = "deleteShortcutToolStripButton";
			this.deleteShortcutToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.deleteShortcutToolStripButton.Text = "Delete shortcut";
			this.deleteShortcutToolStripButton.Click += new System.EventHandler(this.deleteShortcutToolStripButton_Click);
			// 
			// ontimePluginTabPage
			// 
			this.ontimePluginTabPage.Controls.Add(this.ontimePluginOptionsGroupBox);
			this.ontimePluginTabPage.Controls.Add(this.ontimePluginOptionsTreeView);
			this.ontimePluginTabPage.Location = new System.Drawing.Point(4, 22);
			this.ontimePluginTabPage.Name = "ontimePluginTabPage";
			this.ontimePluginTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.ontimePluginTabPage.Size = new System.Drawing.Size(505, 446);
			this.ontimePluginTabPage.TabIndex = 3;
			this.ontimePluginTabPage.Text = "OnTime Plugin";
			// 
			// ontimePluginOptionsGroupBox
			// 
			this.ontimePluginOptionsGroupBox.Controls.Add(this.ontimePluginIncidentDefaultValuesPanel);
			this.ontimePluginOptionsGroupBox.Controls.Add(this.ontimePluginTaskDefaultValuesPanel);
			this.ontimePluginOptionsGroupBox.Controls.Add(this.ontimePluginFeatureDefaultValuesPanel);
			this.ontimePluginOptionsGroupBox.Controls.Add(this.ontimePluginDefectDefaultValuesPanel);
			this.ontimePluginOptionsGroupBox.Controls.Add(this.ontimeGeneralSettingsPanel);
			this.ontimePluginOptionsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ontimePluginOptionsGroupBox.Location = new System.Drawing.Point(146, 3);
			this.ontimePluginOptionsGroupBox.Name = "ontimePluginOptionsGroupBox";
			this.ontimePluginOptionsGroupBox.Size = new System.Drawing.Size(356, 440);
			this.ontimePluginOptionsGroupBox.TabIndex = 0;
			this.ontimePluginOptionsGroupBox.TabStop = false;
			this.ontimePluginOptionsGroupBox.Text = "groupBox1";
			// 
			// ontimePluginIncidentDefaultValuesPanel
			// 
			this.ontimePluginIncidentDefaultValuesPanel.Controls.Add(this.label31);
			this.ontimePluginIncidentDefaultValuesPanel.Controls.Add(this.ontimePluginIncidentNameTextBox);
			this.ontimePluginIncidentDefaultValuesPanel.Controls.Add(this.ontimePluginIncidentStatusTextBox);
			this.ontimePluginIncidentDefaultValuesPanel.Controls.Add(this.ontimePluginIncidentProjectTextBox);
			this.ontimePluginIncidentDefaultValuesPanel.Controls.Add(this.ontimePluginIncidentAssignedToTextBox);
			this.ontimePluginIncidentDefaultValuesPanel.Controls.Add(this.label32);
			this.ontimePluginIncidentDefaultValuesPanel.Controls.Add(this.label33);
			this.ontimePluginIncidentDefaultValuesPanel.Controls.Add(this.label34);
			this.ontimePluginIncidentDefaultValuesPanel.Controls.Add(this.label35);
			this.ontimePluginIncidentDefaultValuesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ontimePluginIncidentDefaultValuesPanel.Location = new System.Drawing.Point(3, 16);
			this.ontimePluginIncidentDefaultValuesPanel.Name = "ontimePluginIncidentDefaultValuesPanel";
			this.ontimePluginIncidentDefaultValuesPanel.Size = new System.Drawing.Size(350, 421);
			this.ontimePluginIncidentDefaultValuesPanel.TabIndex = 0;
			// 
			// label31
			// 
			this.label31.BackColor = System.Drawing.SystemColors.Info;
			this.label31.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label31.ForeColor = System.Drawing.SystemColors.InfoText;
			this.label31.Location = new System.Drawing.Point(0, 342);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(350, 79);
			this.label31.TabIndex = 2;
			this.label31.Text = resources.GetString("label31.Text");
			// 
			// ontimePluginIncidentNameTextBox
			// 
			this.ontimePluginIncidentNameTextBox.Location = new System.Drawing.Point(110, 90);
			this.ontimePluginIncidentNameTextBox.Name = "ontimePluginIncidentNameTextBox";
			this.ontimePluginIncidentNameTextBox.Size = new System.Drawing.Size(187, 20);
			this.ontimePluginIncidentNameTextBox.TabIndex = 3;
			this.configToolTip.SetToolTip(this.ontimePluginIncidentNameTextBox, "Enter the name for new incidents.");
			this.ontimePluginIncidentNameTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// ontimePluginIncidentStatusTextBox
			// 
			this.ontimePluginIncidentStatusTextBox.Location = new System.Drawing.Point(110, 64);
			this.ontimePluginIncidentStatusTextBox.Name = "ontimePluginIncidentStatusTextBox";
			this.ontimePluginIncidentStatusTextBox.Size = new System.Drawing.Size(141, 20);
			this.ontimePluginIncidentStatusTextBox.TabIndex = 2;
			this.configToolTip.SetToolTip(this.ontimePluginIncidentStatusTextBox, "Enter the status name for new incidents.");
			this.ontimePluginIncidentStatusTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// ontimePluginIncidentProjectTextBox
			// 
			this.ontimePluginIncidentProjectTextBox.Location = new System.Drawing.Point(110, 38);
			this.ontimePluginIncidentProjectTextBox.Name = "ontimePluginIncidentProjectTextBox";
			this.ontimePluginIncidentProjectTextBox.Size = new System.Drawing.Size(141, 20);
			this.ontimePluginIncidentProjectTextBox.TabIndex = 1;
			this.configToolTip.SetToolTip(this.ontimePluginIncidentProjectTextBox, "Enter the project name for new incidents.");
			this.ontimePluginIncidentProjectTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// ontimePluginIncidentAssignedToTextBox
			// 
			this.ontimePluginIncidentAssignedToTextBox.Location = new System.Drawing.Point(110, 13);
			this.ontimePluginIncidentAssignedToTextBox.Name = "ontimePluginIncidentAssignedToTextBox";
			this.ontimePluginIncidentAssignedToTextBox.Size = new System.Drawing.Size(141, 20);
			this.ontimePluginIncidentAssignedToTextBox.TabIndex = 0;
			this.configToolTip.SetToolTip(this.ontimePluginIncidentAssignedToTextBox, "Enter the name of the user to assign new incidents to.");
			this.ontimePluginIncidentAssignedToTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label32.Location = new System.Drawing.Point(63, 93);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(38, 13);
			this.label32.TabIndex = 0;
			this.label32.Text = "Name:";
			this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label33.Location = new System.Drawing.Point(61, 67);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(40, 13);
			this.label33.TabIndex = 0;
			this.label33.Text = "Status:";
			this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label34
			// 
			this.label34.AutoSize = true;
			this.label34.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label34.Location = new System.Drawing.Point(58, 41);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(43, 13);
			this.label34.TabIndex = 0;
			this.label34.Text = "Project:";
			this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label35
			// 
			this.label35.AutoSize = true;
			this.label35.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label35.Location = new System.Drawing.Point(32, 16);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(69, 13);
			this.label35.TabIndex = 0;
			this.label35.Text = "Assigned To:";
			this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ontimePluginTaskDefaultValuesPanel
			// 
			this.ontimePluginTaskDefaultValuesPanel.Controls.Add(this.label41);
			this.ontimePluginTaskDefaultValuesPanel.Controls.Add(this.ontimePluginTaskNameTextBox);
			this.ontimePluginTaskDefaultValuesPanel.Controls.Add(this.ontimePluginTaskProjectTextBox);
			this.ontimePluginTaskDefaultValuesPanel.Controls.Add(this.ontimePluginTaskAssignedToTextBox);
			this.ontimePluginTaskDefaultValuesPanel.Controls.Add(this.label42);
			this.ontimePluginTaskDefaultValuesPanel.Controls.Add(this.label44);
			this.ontimePluginTaskDefaultValuesPanel.Controls.Add(this.label45);
			this.ontimePluginTaskDefaultValuesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ontimePluginTaskDefaultValuesPanel.Location = new System.Drawing.Point(3, 16);
			this.ontimePluginTaskDefaultValuesPanel.Name = "ontimePluginTaskDefaultValuesPanel";
			this.ontimePluginTaskDefaultValuesPanel.Size = new System.Drawing.Size(350, 421);
			this.ontimePluginTaskDefaultValuesPanel.TabIndex = 0;
			// 
			// label41
			// 
			this.label41.BackColor = System.Drawing.SystemColors.Info;
			this.label41.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.label41.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label41.ForeColor = System.Drawing.SystemColors.InfoText;
			this.label41.Location = new System.Drawing.Point(0, 342);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(350, 79);
			this.label41.TabIndex = 2;
			this.label41.Text = resources.GetString("label41.Text");
			// 
			// ontimePluginTaskNameTextBox
			// 
			this.ontimePluginTaskNameTextBox.Location = new System.Drawing.Point(110, 65);
			this.ontimePluginTaskNameTextBox.Name = "ontimePluginTaskNameTextBox";
			this.ontimePluginTaskNameTextBox.Size = new System.Drawing.Size(187, 20);
			this.ontimePluginTaskNameTextBox.TabIndex = 2;
			this.configToolTip.SetToolTip(this.ontimePluginTaskNameTextBox, "Enter the name for new tasks.");
			this.ontimePluginTaskNameTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// ontimePluginTaskProjectTextBox
			// 
			this.ontimePluginTaskProjectTextBox.Location = new System.Drawing.Point(110, 39);
			this.ontimePluginTaskProjectTextBox.Name = "ontimePluginTaskProjectTextBox";
			this.ontimePluginTaskProjectTextBox.Size = new System.Drawing.Size(141, 20);
			this.ontimePluginTaskProjectTextBox.TabIndex = 1;
			this.configToolTip.SetToolTip(this.ontimePluginTaskProjectTextBox, "Enter the project name for new tasks.");
			this.ontimePluginTaskProjectTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// ontimePluginTaskAssignedToTextBox
			// 
			this.ontimePluginTaskAssignedToTextBox.Location = new System.Drawing.Point(110, 13);
			this.ontimePluginTaskAssignedToTextBox.Name = "ontimePluginTaskAssignedToTextBox";
			this.ontimePluginTaskAssignedToTextBox.Size = new System.Drawing.Size(141, 20);
			this.ontimePluginTaskAssignedToTextBox.TabIndex = 0;
			this.configToolTip.SetToolTip(this.ontimePluginTaskAssignedToTextBox, "Enter the name of the user to assign new tasks to.");
			this.ontimePluginTaskAssignedToTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// label42
			// 
			this.label42.AutoSize = true;
			this.label42.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label42.Location = new System.Drawing.Point(63, 68);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(38, 13);
			this.label42.TabIndex = 0;
			this.label42.Text = "Name:";
			this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label44
			// 
			this.label44.AutoSize = true;
			this.label44.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label44.Location = new System.Drawing.Point(58, 42);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(43, 13);
			this.label44.TabIndex = 0;
			this.label44.Text = "Project:";
			this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label45
			// 
			this.label45.AutoSize = true;
			this.label45.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label45.Location = new System.Drawing.Point(32, 16);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(69, 13);
			this.label45.TabIndex = 0;
			this.label45.Text = "Assigned To:";
			this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ontimePluginFeatureDefaultValuesPanel
			// 
			this.ontimePluginFeatureDefaultValuesPanel.Controls.Add(this.label36);
			this.ontimePluginFeatureDefaultValuesPanel.Controls.Add(this.ontimePluginFeatureNameTextBox);
			this.ontimePluginFeatureDefaultValuesPanel.Controls.Add(this.ontimePluginFeatureStatusTextBox);
			this.ontimePluginFeatureDefaultValuesPanel.Controls.Add(this.ontimePluginFeatureProjectTextBox);
			this.ontimePluginFeatureDefaultValuesPanel.Controls.Add(this.ontimePluginFeatureAssignedToTextBox);
			this.ontimePluginFeatureDefaultValuesPanel.Controls.Add(this.label37);
			this.ontimePluginFeatureDefaultValuesPanel.Controls.Add(this.label38);
			this.ontimePluginFeatureDefaultValuesPanel.Controls.Add(this.label39);
			this.ontimePluginFeatureDefaultValuesPanel.Controls.Add(this.label40);
			this.ontimePluginFeatureDefaultValuesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ontimePluginFeatureDefaultValuesPanel.Location = new System.Drawing.Point(3, 16);
			this.ontimePluginFeatureDefaultValuesPanel.Name = "ontimePluginFeatureDefaultValuesPanel";
			this.ontimePluginFeatureDefaultValuesPanel.Size = new System.Drawing.Size(350, 421);
			this.ontimePluginFeatureDefaultValuesPanel.TabIndex = 0;
			// 
			// label36
			// 
			this.label36.BackColor = System.Drawing.SystemColors.Info;
			this.label36.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.label36.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label36.ForeColor = System.Drawing.SystemColors.InfoText;
			this.label36.Location = new System.Drawing.Point(0, 342);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(350, 79);
			this.label36.TabIndex = 2;
			this.label36.Text = resources.GetString("label36.Text");
			// 
			// ontimePluginFeatureNameTextBox
			// 
			this.ontimePluginFeatureNameTextBox.Location = new System.Drawing.Point(110, 90);
			this.ontimePluginFeatureNameTextBox.Name = "ontimePluginFeatureNameTextBox";
			this.ontimePluginFeatureNameTextBox.Size = new System.Drawing.Size(187, 20);
			this.ontimePluginFeatureNameTextBox.TabIndex = 3;
			this.configToolTip.SetToolTip(this.ontimePluginFeatureNameTextBox, "Enter the name for new features.");
			this.ontimePluginFeatureNameTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// ontimePluginFeatureStatusTextBox
			// 
			this.ontimePluginFeatureStatusTextBox.Location = new System.Drawing.Point(110, 64);
			this.ontimePluginFeatureStatusTextBox.Name = "ontimePluginFeatureStatusTextBox";
			this.ontimePluginFeatureStatusTextBox.Size = new System.Drawing.Size(141, 20);
			this.ontimePluginFeatureStatusTextBox.TabIndex = 2;
			this.configToolTip.SetToolTip(this.ontimePluginFeatureStatusTextBox, "Enter the status name for new features.");
			this.ontimePluginFeatureStatusTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// ontimePluginFeatureProjectTextBox
			// 
			this.ontimePluginFeatureProjectTextBox.Location = new System.Drawing.Point(110, 38);
			this.ontimePluginFeatureProjectTextBox.Name = "ontimePluginFeatureProjectTextBox";
			this.ontimePluginFeatureProjectTextBox.Size = new System.Drawing.Size(141, 20);
			this.ontimePluginFeatureProjectTextBox.TabIndex = 1;
			this.configToolTip.SetToolTip(this.ontimePluginFeatureProjectTextBox, "Enter the project name for new features.");
			this.ontimePluginFeatureProjectTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// ontimePluginFeatureAssignedToTextBox
			// 
			this.ontimePluginFeatureAssignedToTextBox.Location = new System.Drawing.Point(110, 13);
			this.ontimePluginFeatureAssignedToTextBox.Name = "ontimePluginFeatureAssignedToTextBox";
			this.ontimePluginFeatureAssignedToTextBox.Size = new System.Drawing.Size(141, 20);
			this.ontimePluginFeatureAssignedToTextBox.TabIndex = 0;
			this.configToolTip.SetToolTip(this.ontimePluginFeatureAssignedToTextBox, "Enter the name of the user to assign new features to.");
			this.ontimePluginFeatureAssignedToTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// label37
			// 
			this.label37.AutoSize = true;
			this.label37.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label37.Location = new System.Drawing.Point(63, 93);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(38, 13);
			this.label37.TabIndex = 0;
			this.label37.Text = "Name:";
			this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label38
			// 
			this.label38.AutoSize = true;
			this.label38.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label38.Location = new System.Drawing.Point(61, 67);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(40, 13);
			this.label38.TabIndex = 0;
			this.label38.Text = "Status:";
			this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label39
			// 
			this.label39.AutoSize = true;
			this.label39.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label39.Location = new System.Drawing.Point(58, 41);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(43, 13);
			this.label39.TabIndex = 0;
			this.label39.Text = "Project:";
			this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label40
			// 
			this.label40.AutoSize = true;
			this.label40.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label40.Location = new System.Drawing.Point(32, 16);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(69, 13);
			this.label40.TabIndex = 0;
			this.label40.Text = "Assigned To:";
			this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ontimePluginDefectDefaultValuesPanel
			// 
			this.ontimePluginDefectDefaultValuesPanel.Controls.Add(this.label30);
			this.ontimePluginDefectDefaultValuesPanel.Controls.Add(this.ontimePluginDefectNameTextBox);
			this.ontimePluginDefectDefaultValuesPanel.Controls.Add(this.ontimePluginDefectStatusTextBox);
			this.ontimePluginDefectDefaultValuesPanel.Controls.Add(this.ontimePluginDefectProjectTextBox);
			this.ontimePluginDefectDefaultValuesPanel.Controls.Add(this.ontimePluginDefectAssignedToTextBox);
			this.ontimePluginDefectDefaultValuesPanel.Controls.Add(this.label29);
			this.ontimePluginDefectDefaultValuesPanel.Controls.Add(this.label28);
			this.ontimePluginDefectDefaultValuesPanel.Controls.Add(this.label27);
			this.ontimePluginDefectDefaultValuesPanel.Controls.Add(this.label26);
			this.ontimePluginDefectDefaultValuesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ontimePluginDefectDefaultValuesPanel.Location = new System.Drawing.Point(3, 16);
			this.ontimePluginDefectDefaultValuesPanel.Name = "ontimePluginDefectDefaultValuesPanel";
			this.ontimePluginDefectDefaultValuesPanel.Size = new System.Drawing.Size(350, 421);
			this.ontimePluginDefectDefaultValuesPanel.TabIndex = 0;
			// 
			// label30
			// 
			this.label30.BackColor = System.Drawing.SystemColors.Info;
			this.label30.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label30.ForeColor = System.Drawing.SystemColors.InfoText;
			this.label30.Location = new System.Drawing.Point(0, 342);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(350, 79);
			this.label30.TabIndex = 2;
			this.label30.Text = resources.GetString("label30.Text");
			// 
			// ontimePluginDefectNameTextBox
			// 
			this.ontimePluginDefectNameTextBox.Location = new System.Drawing.Point(110, 90);
			this.ontimePluginDefectNameTextBox.Name = "ontimePluginDefectNameTextBox";
			this.ontimePluginDefectNameTextBox.Size = new System.Drawing.Size(187, 20);
			this.ontimePluginDefectNameTextBox.TabIndex = 3;
			this.configToolTip.SetToolTip(this.ontimePluginDefectNameTextBox, "Enter the name for new defects.");
			this.ontimePluginDefectNameTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// ontimePluginDefectStatusTextBox
			// 
			this.ontimePluginDefectStatusTextBox.Location = new System.Drawing.Point(110, 64);
			this.ontimePluginDefectStatusTextBox.Name = "ontimePluginDefectStatusTextBox";
			this.ontimePluginDefectStatusTextBox.Size = new System.Drawing.Size(141, 20);
			this.ontimePluginDefectStatusTextBox.TabIndex = 2;
			this.configToolTip.SetToolTip(this.ontimePluginDefectStatusTextBox, "Enter the status name for new defects.");
			this.ontimePluginDefectStatusTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// ontimePluginDefectProjectTextBox
			// 
			this.ontimePluginDefectProjectTextBox.Location = new System.Drawing.Point(110, 38);
			this.ontimePluginDefectProjectTextBox.Name = "ontimePluginDefectProjectTextBox";
			this.ontimePluginDefectProjectTextBox.Size = new System.Drawing.Size(141, 20);
			this.ontimePluginDefectProjectTextBox.TabIndex = 1;
			this.configToolTip.SetToolTip(this.ontimePluginDefectProjectTextBox, "Enter the project name for new defects.");
			this.ontimePluginDefectProjectTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// ontimePluginDefectAssignedToTextBox
			// 
			this.ontimePluginDefectAssignedToTextBox.Location = new System.Drawing.Point(110, 13);
			this.ontimePluginDefectAssignedToTextBox.Name = "ontimePluginDefectAssignedToTextBox";
			this.ontimePluginDefectAssignedToTextBox.Size = new System.Drawing.Size(141, 20);
			this.ontimePluginDefectAssignedToTextBox.TabIndex = 0;
			this.configToolTip.SetToolTip(this.ontimePluginDefectAssignedToTextBox, "Enter the name of the user to assign new defects to.");
			this.ontimePluginDefectAssignedToTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label29.Location = new System.Drawing.Point(63, 93);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(38, 13);
			this.label29.TabIndex = 0;
			this.label29.Text = "Name:";
			this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label28.Location = new System.Drawing.Point(61, 67);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(40, 13);
			this.label28.TabIndex = 0;
			this.label28.Text = "Status:";
			this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label27.Location = new System.Drawing.Point(58, 41);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(43, 13);
			this.label27.TabIndex = 0;
			this.label27.Text = "Project:";
			this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label26.Location = new System.Drawing.Point(32, 16);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(69, 13);
			this.label26.TabIndex = 0;
			this.label26.Text = "Assigned To:";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ontimeGeneralSettingsPanel
			// 
			this.ontimeGeneralSettingsPanel.Controls.Add(this.ontimePluginWebUrlTextBox);
			this.ontimeGeneralSettingsPanel.Controls.Add(this.ontimePluginSdkGuidTextBox);
			this.ontimeGeneralSettingsPanel.Controls.Add(this.ontimePluginSdkUrlTextBox);
			this.ontimeGeneralSettingsPanel.Controls.Add(this.ontimePluginDetailFieldsHtmlCheckBox);
			this.ontimeGeneralSettingsPanel.Controls.Add(this.label25);
			this.ontimeGeneralSettingsPanel.Controls.Add(this.label24);
			this.ontimeGeneralSettingsPanel.Controls.Add(this.label23);
			this.ontimeGeneralSettingsPanel.Controls.Add(this.label22);
			this.ontimeGeneralSettingsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ontimeGeneralSettingsPanel.Location = new System.Drawing.Point(3, 16);
			this.ontimeGeneralSettingsPanel.Name = "ontimeGeneralSettingsPanel";
			this.ontimeGeneralSettingsPanel.Size = new System.Drawing.Size(350, 421);
			this.ontimeGeneralSettingsPanel.TabIndex = 0;
			// 
			// ontimePluginWebUrlTextBox
			// 
			this.ontimePluginWebUrlTextBox.Location = new System.Drawing.Point(110, 65);
			this.ontimePluginWebUrlTextBox.Name = "ontimePluginWebUrlTextBox";
			this.ontimePluginWebUrlTextBox.Size = new System.Drawing.Size(211, 20);
			this.ontimePluginWebUrlTextBox.TabIndex = 2;
			this.configToolTip.SetToolTip(this.ontimePluginWebUrlTextBox, "The url where OnTime Web is installed.");
			this.ontimePluginWebUrlTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// ontimePluginSdkGuidTextBox
			// 
			this.ontimePluginSdkGuidTextBox.Location = new System.Drawing.Point(110, 39);
			this.ontimePluginSdkGuidTextBox.Name = "ontimePluginSdkGuidTextBox";
			this.ontimePluginSdkGuidTextBox.Size = new System.Drawing.Size(211, 20);
			this.ontimePluginSdkGuidTextBox.TabIndex = 1;
			this.configToolTip.SetToolTip(this.ontimePluginSdkGuidTextBox, "The security guid for the OnTime SDK.");
			this.ontimePluginSdkGuidTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			this.ontimePluginSdkGuidTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.ontimePluginSdkGuidTextBox_Validating);
			// 
			// ontimePluginSdkUrlTextBox
			// 
			this.ontimePluginSdkUrlTextBox.Location = new System.Drawing.Point(110, 10);
			this.ontimePluginSdkUrlTextBox.Name = "ontimePluginSdkUrlTextBox";
			this.ontimePluginSdkUrlTextBox.Size = new System.Drawing.Size(211, 20);
			this.ontimePluginSdkUrlTextBox.TabIndex = 0;
			this.configToolTip.SetToolTip(this.ontimePluginSdkUrlTextBox, "The url where the OnTime SDK is installed.");
			this.ontimePluginSdkUrlTextBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// ontimePluginDetailFieldsHtmlCheckBox
			// 
			this.ontimePluginDetailFieldsHtmlCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ontimePluginDetailFieldsHtmlCheckBox.Location = new System.Drawing.Point(110, 98);
			this.ontimePluginDetailFieldsHtmlCheckBox.Name = "ontimePluginDetailFieldsHtmlCheckBox";
			this.ontimePluginDetailFieldsHtmlCheckBox.Size = new System.Drawing.Size(17, 19);
			this.ontimePluginDetailFieldsHtmlCheckBox.TabIndex = 3;
			this.configToolTip.SetToolTip(this.ontimePluginDetailFieldsHtmlCheckBox, "Check this if your installation of OnTime stores\r\ndetail fields as HTML.");
			this.ontimePluginDetailFieldsHtmlCheckBox.UseVisualStyleBackColor = true;
			this.ontimePluginDetailFieldsHtmlCheckBox.Enter += new System.EventHandler(this.settingControl_Enter);
			// 
			// label25
			// 
			this.label25.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label25.Location = new System.Drawing.Point(4, 91);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(100, 31);
			this.label25.TabIndex = 0;
			this.label25.Text = "Detail Fields are HTML?";
			this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label24.Location = new System.Drawing.Point(15, 68);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(89, 13);
			this.label24.TabIndex = 0;
			this.label24.Text = "OnTime Web Url:";
			this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label23.Location = new System.Drawing.Point(6, 42);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(98, 13);
			this.label23.TabIndex = 0;
			this.label23.Text = "SDK Security Guid:";
			this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label22.Location = new System.Drawing.Point(16, 17);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(88, 13);
			this.label22.TabIndex = 0;
			this.label22.Text = "OnTime SDK Url:";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ontimePluginOptionsTreeView
			// 
			this.ontimePluginOptionsTreeView.Dock = System.Windows.Forms.DockStyle.Left;
			this.ontimePluginOptionsTreeView.FullRowSelect = true;
			this.ontimePluginOptionsTreeView.HideSelection = false;
			this.ontimePluginOptionsTreeView.Indent = 5;
			this.ontimePluginOptionsTreeView.Location = new System.Drawing.Point(3, 3);
			this.ontimePluginOptionsTreeView.Name = "ontimePluginOptionsTreeView";
			this.ontimePluginOptionsTreeView.ShowLines = false;
			this.ontimePluginOptionsTreeView.Size = new System.Drawing.Size(143, 440);
			this.ontimePluginOptionsTreeView.TabIndex = 0;
			this.ontimePluginOptionsTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ontimePluginOptionsTreeView_AfterSelect);
			// 
			// openFileDialog
			// 
			this.openFileDialog.CheckFileExists = false;
			this.openFileDialog.FileName = "velnetia.config";
			this.openFileDialog.Filter = "Config files|velnetia.config";
			this.openFileDialog.Title = "Location of Velnetia.config";
			// 
			// configToolTip
			// 
			this.configToolTip.AutoPopDelay = 5000;
			this.configToolTip.InitialDelay = 0;
			this.configToolTip.ReshowDelay = 100;
			this.configToolTip.UseAnimation = false;
			this.configToolTip.UseFading = false;
			// 
			// buttonPanel
			// 
			this.buttonPanel.Controls.Add(this.cancelButton);
			this.buttonPanel.Controls.Add(this.saveButton);
			this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonPanel.Location = new System.Drawing.Point(0, 472);
			this.buttonPanel.Name = "buttonPanel";
			this.buttonPanel.Size = new System.Drawing.Size(513, 41);
			this.buttonPanel.TabIndex = 2;
			// 
			// cancelButton
			// 
			this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cancelButton.Location = new System.Drawing.Point(264, 6);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 0;
			this.cancelButton.Text = "&Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// saveButton
			// 
			this.saveButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.saveButton.Location = new System.Drawing.Point(174, 6);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(75, 23);
			this.saveButton.TabIndex = 0;
			this.saveButton.Text = "&Save";
			this.saveButton.UseVisualStyleBackColor = true;
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// validationErrorProvider
			// 
			this.validationErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.validationErrorProvider.ContainerControl = this;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(513, 513);
			this.Controls.Add(this.mainTabControl);
			this.Controls.Add(this.buttonPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MainForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "VelneTia Config";
			this.settingsGroupBox.ResumeLayout(false);
			this.settingsGroupBox.PerformLayout();
			this.mainTabControl.ResumeLayout(false);
			this.settingsTabPage.ResumeLayout(false);
			this.emailSettingsTabPage.ResumeLayout(false);
			this.emailSettingsGroupBox.ResumeLayout(false);
			this.emailSettingsGroupBox.PerformLayout();
			this.shortcutsTabPage.ResumeLayout(false);
			this.shortcutsGroupBox.ResumeLayout(false);
			this.shortcutsGroupBox.PerformLayout();
			this.shortcutsToolStrip.ResumeLayout(false);
			this.shortcutsToolStrip.PerformLayout();
			this.ontimePluginTabPage.ResumeLayout(false);
			this.ontimePluginOptionsGroupBox.ResumeLayout(false);
			this.ontimePluginIncidentDefaultValuesPanel.ResumeLayout(false);
			this.ontimePluginIncidentDefaultValuesPanel.PerformLayout();
			this.ontimePluginTaskDefaultValuesPanel.ResumeLayout(false);
			this.ontimePluginTaskDefaultValuesPanel.PerformLayout();
			this.ontimePluginFeatureDefaultValuesPanel.ResumeLayout(false);
			this.ontimePluginFeatureDefaultValuesPanel.PerformLayout();
			this.ontimePluginDefectDefaultValuesPanel.ResumeLayout(false);
			this.ontimePluginDefectDefaultValuesPanel.PerformLayout();
			this.ontimeGeneralSettingsPanel.ResumeLayout(false);
			this.ontimeGeneralSettingsPanel.PerformLayout();
			this.buttonPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.validationErrorProvider)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox settingsGroupBox;
		private System.Windows.Forms.TabControl mainTabControl;
		private System.Windows.Forms.TabPage settingsTabPage;
		private System.Windows.Forms.TabPage shortcutsTabPage;
		private System.Windows.Forms.TextBox chatPollIntervalTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox headerImageUrlTextBox;
		private System.Windows.Forms.TextBox smtpPasswordTextBox;
		private System.Windows.Forms.TextBox operatorPasswordTextBox;
		private System.Windows.Forms.TextBox smtpServerTextBox;
		private System.Windows.Forms.TextBox chatUnavailableImageUrlTextBox;
		private System.Windows.Forms.TextBox smtpUserTextBox;
		private System.Windows.Forms.TextBox notifyEmailFromTextBox;
		private System.Windows.Forms.TextBox chatPollWaitDelayTextBox;
		private System.Windows.Forms.TextBox chatAvailableImageUrlTextBox;
		private System.Windows.Forms.TextBox smtpPortTextBox;
		private System.Windows.Forms.TextBox notifyEmailTextBox;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.GroupBox emailSettingsGroupBox;
		private System.Windows.Forms.TextBox unavailableUrlTextBox;
		private System.Windows.Forms.TextBox chatRequestPollTextBox;
		private System.Windows.Forms.TextBox clearChatsAfterTextBox;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.CheckBox requireUserInformationCheckBox;
		private System.Windows.Forms.CheckBox allowUserRatingCheckBox;
		private System.Windows.Forms.CheckBox allowDelayedChatMailCheckBox;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox allowedDomainsTextBox;
		private System.Windows.Forms.ToolTip configToolTip;
		private System.Windows.Forms.Panel buttonPanel;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button saveButton;
		private System.Windows.Forms.ErrorProvider validationErrorProvider;
		private System.Windows.Forms.TabPage emailSettingsTabPage;
		private System.Windows.Forms.CheckBox sendSummaryEmailCheckBox;
		private System.Windows.Forms.DateTimePicker chatSummaryTimeDateTimePicker;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.ListView shortcutsListView;
		private System.Windows.Forms.ColumnHeader hotkeyColumnHeader;
		private System.Windows.Forms.ColumnHeader textColumnHeader;
		private System.Windows.Forms.ToolStrip shortcutsToolStrip;
		private System.Windows.Forms.ToolStripButton addShortcutToolStripButton;
		private System.Windows.Forms.ToolStripButton editShortcutToolStripButton;
		private System.Windows.Forms.ToolStripButton deleteShortcutToolStripButton;
		private System.Windows.Forms.GroupBox shortcutsGroupBox;
		private System.Windows.Forms.TabPage ontimePluginTabPage;
		private System.Windows.Forms.GroupBox ontimePluginOptionsGroupBox;
		private System.Windows.Forms.TreeView ontimePluginOptionsTreeView;
		private System.Windows.Forms.Panel ontimeGeneralSettingsPanel;
		private System.Windows.Forms.TextBox ontimePluginWebUrlTextBox;
		private System.Windows.Forms.TextBox ontimePluginSdkGuidTextBox;
		private System.Windows.Forms.TextBox ontimePluginSdkUrlTextBox;
		private System.Windows.Forms.CheckBox ontimePluginDetailFieldsHtmlCheckBox;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Panel ontimePluginDefectDefaultValuesPanel;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.TextBox ontimePluginDefectNameTextBox;
		private System.Windows.Forms.TextBox ontimePluginDefectStatusTextBox;
		private System.Windows.Forms.TextBox ontimePluginDefectProjectTextBox;
		private System.Windows.Forms.TextBox ontimePluginDefectAssignedToTextBox;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.Panel ontimePluginIncidentDefaultValuesPanel;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.TextBox ontimePluginIncidentNameTextBox;
		private System.Windows.Forms.TextBox ontimePluginIncidentStatusTextBox;
		private System.Windows.Forms.TextBox ontimePluginIncidentProjectTextBox;
		private System.Windows.Forms.TextBox ontimePluginIncidentAssignedToTextBox;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Panel ontimePluginTaskDefaultValuesPanel;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.TextBox ontimePluginTaskNameTextBox;
		private System.Windows.Forms.TextBox ontimePluginTaskProjectTextBox;
		private System.Windows.Forms.TextBox ontimePluginTaskAssignedToTextBox;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.Panel ontimePluginFeatureDefaultValuesPanel;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.TextBox ontimePluginFeatureNameTextBox;
		private System.Windows.Forms.TextBox ontimePluginFeatureStatusTextBox;
		private System.Windows.Forms.TextBox ontimePluginFeatureProjectTextBox;
		private System.Windows.Forms.TextBox ontimePluginFeatureAssignedToTextBox;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.TextBox greetingMessageTextBox;
		private System.Windows.Forms.Label label43;
	}
}
