using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Shortcut = VelneTia.DataLayer.Shortcut;

namespace VelneTia.Config
{
	/// <summary>
	/// Adds a shortcut to, or changes one in, the list it is given; null hotkey and text mean a new
	/// shortcut.
	/// </summary>
	public partial class AddEditShortcutForm : Form
	{
		private string _oldHotkey;
		private List<Shortcut> _shortcuts;

		public AddEditShortcutForm(string hotkey, string text, List<Shortcut> shortcuts)
		{
			InitializeComponent();
			_oldHotkey = hotkey;
			_shortcuts = shortcuts;
			Text = hotkey == null ? "Add Shortcut" : "Edit Shortcut";
			hotkeyTextBox.Text = hotkey;
			textTextBox.Text = text;
		}

		/// <summary>
		/// The hotkey as saved, so the caller can select it.
		/// </summary>
		public string Hotkey
		{
			get { return hotkeyTextBox.Text.Trim(); }
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			string hotkey = Hotkey;
			if (hotkey.Length == 0 || textTextBox.Text.Trim().Length == 0)
			{
				MessageBox.Show("Please enter a hotkey and its text.", Text);
				return;
			}

			// The site strips brackets from hotkeys, and matches them ignoring case.
			if (hotkey.IndexOfAny(new char[] { '[', ']' }) > -1
				|| (!hotkey.Equals(_oldHotkey, StringComparison.OrdinalIgnoreCase)
					&& _shortcuts.Exists(sc => sc.Hotkey.Equals(hotkey, StringComparison.OrdinalIgnoreCase))))
			{
				MessageBox.Show("That hotkey is invalid or already in use.", Text);
				return;
			}

			if (_oldHotkey != null)
				_shortcuts.RemoveAll(sc => sc.Hotkey.Equals(_oldHotkey, StringComparison.OrdinalIgnoreCase));
			_shortcuts.Add(new Shortcut(hotkey, textTextBox.Text.Trim()));
			DialogResult = DialogResult.OK;
		}
	}
}
