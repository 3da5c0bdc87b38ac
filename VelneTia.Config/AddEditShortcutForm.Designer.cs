namespace VelneTia.Config
{
	partial class AddEditShortcutForm
	{
		private System.Windows.Forms.Label hotkeyLabel;
		private System.Windows.Forms.TextBox hotkeyTextBox;
		private System.Windows.Forms.Label textLabel;
		private System.Windows.Forms.TextBox textTextBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;

		private void InitializeComponent()
		{
			this.hotkeyLabel = new System.Windows.Forms.Label();
			this.hotkeyTextBox = new System.Windows.Forms.TextBox();
			this.textLabel = new System.Windows.Forms.Label();
			this.textTextBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.hotkeyLabel.Location = new System.Drawing.Point(12, 15);
			this.hotkeyLabel.Size = new System.Drawing.Size(60, 20);
			this.hotkeyLabel.Text = "Hotkey:";
			this.hotkeyTextBox.Location = new System.Drawing.Point(80, 12);
			this.hotkeyTextBox.Name = "hotkeyTextBox";
			this.hotkeyTextBox.Size = new System.Drawing.Size(60, 20);
			this.textLabel.Location = new System.Drawing.Point(12, 45);
			this.textLabel.Size = new System.Drawing.Size(60, 20);
			this.textLabel.Text = "Text:";
			this.textTextBox.Location = new System.Drawing.Point(80, 42);
			this.textTextBox.Multiline = true;
			this.textTextBox.Name = "textTextBox";
			this.textTextBox.Size = new System.Drawing.Size(300, 80);
			this.okButton.Location = new System.Drawing.Point(224, 135);
			this.okButton.Name = "okButton";
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(305, 135);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Text = "Cancel";
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(394, 170);
			this.Controls.Add(this.hotkeyLabel);
			this.Controls.Add(this.hotkeyTextBox);
			this.Controls.Add(this.textLabel);
			this.Controls.Add(this.textTextBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
