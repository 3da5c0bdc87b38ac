/*
 * Drives the settings program's MainForm end to end from xUnit. ConfigTool starts the form on an
 * STA thread with its own message loop, points it at a settings file through the private
 * _settingsPath field, and runs a test script once loading is done. A timer on that thread records
 * every other visible form and hands it to an answer callback, so a dialog opened by a Save click
 * is answered while the script waits on it. Each test copies the shipped velnetia.config into a
 * fresh temp folder, and the OnTime plugin config as well when asked. It edits controls found by
 * field name, saves, and then checks the file text and what DataLayer or the plugin Settings read
 * back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VelneTia.Config;
using Xunit;

namespace VelneTia.Tests
{
	/// <summary>
	/// Runs MainForm in a message loop of its own, as Program.Main does, on the X display the tests
	/// run under; a script drives it once the settings are shown, and dialogs are answered.
	/// </summary>
	sealed class ConfigTool
	{
		/// <summary>
		/// One entry per timer sighting of a dialog: its private string fields, one per line, then
		/// its title. A dialog left open across ticks is recorded again every 200 ms, so answers
		/// should close it.
		/// </summary>
		public readonly List<string> Dialogs = new List<string>();

		/// <summary>
		/// Whether the program ended its message loop itself, rather than the test closing it.
		/// </summary>
		public bool Exited;
		/// <summary>
		/// Null leaves the form's own path in place; otherwise Run writes it into MainForm's
		/// private _settingsPath before the form loads.
		/// </summary>
		private readonly string _settingsPath;

		public ConfigTool(string settingsPath)
		{
			_settingsPath = settingsPath;
		}

		/// <summary>
		/// Reads a private instance field by name. A wrong name makes GetField return null and the
		/// call throw NullReferenceException, and a wrong T throws InvalidCastException.
		/// </summary>
		public static T Field<T>(object form, string name)
		{
			return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		/// <summary>
		/// Walks the control tree depth first and clicks a Button whose text, with &amp; mnemonic
		/// marks removed, equals text, so "&amp;Save" matches "Save". A caption that is not found
		/// does nothing, which lets one answer try several captions.
		/// </summary>
		public static void Click(Control parent, string text)
		{
			foreach (Control c in parent.Controls)
			{
				if (c is Button && c.Text.Replace("&", "") == text)
				{
					((Button)c).PerformClick();
					return;
				}
				Click(c, text);
			}
		}

		/// <summary>
		/// Blocks the test thread until the form's loop ends or 60 seconds pass. Both script and
		/// answer run on the form's own thread.
		/// </summary>
		public void Run(Action<MainForm> script, Action<Form> answer)
		{
			Exception error = null;
			// The program reads its settings once per process; each run here starts afresh.
			DataLayer.Settings.Refresh();
			var thread = new Thread(() =>
			{
				MainForm form = new MainForm();
				if (_settingsPath != null)
					typeof(MainForm).GetField("_settingsPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, _settingsPath);
				// A WinForms timer ticks through this thread's messages, so it also fires inside
				// the nested loop of a modal dialog that the script opened; that is how a blocked
				// Save click gets answered.
				var timer = new System.Windows.Forms.Timer { Interval = 200 };
				timer.Tick += (s, e) =>
				{
					// ToList takes a snapshot first, because answer usually closes the dialog and
					// would change OpenForms during the loop.
					foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible).ToList())
					{
						Dialogs.Add(string.Join("\n", dialog.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
							.Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(dialog))) + "\n" + dialog.Text);
						answer(dialog);
					}
				};
				timer.Start();
				// Loading is queued from OnLoad; the script is queued behind it.
				form.Load += (s, e) => form.BeginInvoke((MethodInvoker)(() => form.BeginInvoke((MethodInvoker)(() =>
				{
					// Failures in the script, assertions included, are kept for the test thread,
					// where Run rethrows them as "script failed". The close timer below still
					// starts, so the loop ends.
					try
					{
						if (!form.IsDisposed && form.Visible)
							script(form);
					}
					catch (Exception ex)
					{
						error = ex;
					}
					// A program that asked to exit has ended its loop before this timer fires.
					var close = new System.Windows.Forms.Timer { Interval = 1000 };
					close.Tick += (s2, e2) =>
					{
						close.Stop();
						// Reaching this tick means the program was still running a second after
						// the script, so the test ends it.
						Exited = false;
						form.Close();
					};
					close.Start();
				}))));
				// Set before the loop starts and cleared only by the close timer, so it stays true
				// when the program's own code ended the loop.
				Exited = true;
				Application.Run(form);
				timer.Dispose();
			});
			// WinForms forms and dialogs need a single-threaded apartment.
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			// A loop still running after a minute fails the test and leaves the thread behind.
			Assert.True(thread.Join(60000), "the config tool did not end");
			if (error != null)
				throw new Exception("script failed", error);
		}
	}

	public class ConfigToolTests
	{
		/// <summary>
		/// xUnit builds a new instance per test, so each test gets its own folder and an untouched
		/// copy of the config.
		/// </summary>
		private readonly string _dir = Path.Combine(Path.GetTempPath(), "velnetia-config-" + Guid.NewGuid().ToString("N"));

		string Config
		{
			get { return Path.Combine(_dir, "velnetia.config"); }
		}

		string PluginConfig
		{
			get { return Path.Combine(_dir, "plugins", "OnTime", "OnTimePlugin.config"); }
		}

		public ConfigToolTests()
		{
			Directory.CreateDirectory(_dir);
			File.Copy(Path.Combine(Site.Top, "VelneTia", "velnetia.config"), Config);
		}

		void WithPlugin()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(PluginConfig));
			// Only tests that call this get the OnTime plugin config; without it the OnTime tab is
			// expected to be missing from the tab control.
			File.Copy(Path.Combine(Site.Top, "VelneTia.Plugins", "OnTime", "OnTimePlugin.config"), PluginConfig);
		}

		static void Set(MainForm form, string textBox, string text)
		{
			ConfigTool.Field<TextBox>(form, textBox).Text = text;
		}

		[Fact]
		public void ShowsTheConfigAndSavesEverySetting()
		{
			var tool = new ConfigTool(Config);
			tool.Run(form =>
			{
				Assert.Equal("2", ConfigTool.Field<TextBox>(form, "chatPollIntervalTextBox").Text);
				Assert.Equal("127.0.0.1", ConfigTool.Field<TextBox>(form, "smtpServerTextBox").Text);
				Assert.True(ConfigTool.Field<CheckBox>(form, "allowUserRatingCheckBox").Checked);
				Assert.DoesNotContain(ConfigTool.Field<TabPage>(form, "ontimePluginTabPage"), ConfigTool.Field<TabControl>(form, "mainTabControl").TabPages.Cast<TabPage>());

				Set(form, "chatPollIntervalTextBox", "5");
				Set(form, "smtpServerTextBox", " mail.example ");
				ConfigTool.Field<CheckBox>(form, "allowUserRatingCheckBox").Checked = false;
				ConfigTool.Field<TextBox>(form, "allowedDomainsTextBox").Lines = new[] { "a.example", "b.example" };
				// ValidationConstraints.None validates every child control, so the typed values
				// pass through the form's validators before Save reads them.
				form.ValidateChildren(ValidationConstraints.None);
				ConfigTool.Click(form, "Save");
			}, dialog => ConfigTool.Click(dialog, "OK"));

			// The joined list of dialogs is shown if the success message is missing. Exited shows
			// that saving ended the program by itself.
			Assert.True(tool.Dialogs.Any(d => d.Contains("Settings saved successfully!")), string.Join("|", tool.Dialogs));
			Assert.True(tool.Exited);
			string saved = File.ReadAllText(Config);
			Assert.Contains("key=\"ChatPollInterval\" value=\"5\"", saved);
			// The server was typed with spaces around it and is saved trimmed; the two domain
			// lines become one comma-separated value.
			Assert.Contains("key=\"SmtpServer\" value=\"mail.example\"", saved);
			Assert.Contains("key=\"AllowUserRating\" value=\"false\"", saved);
			Assert.Contains("key=\"AllowedDomains\" value=\"a.example,b.example\"", saved);
			Assert.Contains("hotkey=\"1\"", saved);

			DataLayer.Settings.Refresh();
			DataLayer.Settings site = DataLayer.Settings.Get(Config);
			Assert.Equal(5, site.ChatPollInterval);
			Assert.False(site.AllowUserRating);
			Assert.Equal(new[] { "a.example", "b.example" }, site.AllowedDomains);
		}

		[Fact]
		public void InvalidValuesAreListedInsteadOfSaved()
		{
			string before = File.ReadAllText(Config);
			var tool = new ConfigTool(Config);
			tool.Run(form =>
			{
				Set(form, "chatPollIntervalTextBox", "0");
				Set(form, "smtpPortTextBox", "x");
				Set(form, "chatRequestPollTextBox", "-1");
				Set(form, "clearChatsAfterTextBox", "");
				Set(form, "notifyEmailTextBox", "not an address");
				form.ValidateChildren(ValidationConstraints.None);
				ConfigTool.Click(form, "Save");
			}, dialog => ConfigTool.Click(dialog, "OK"));

			// Single means all five errors come in one dialog and no success dialog follows.
			string errors = tool.Dialogs.Single();
			foreach (string field in new[] { "Chat Poll Interval", "Smtp Port", "Chat Request Poll Interval", "Clear Chats After", "Notification Email" })
				Assert.Contains("Please enter a valid value for the " + field + ".", errors);
			// Nothing is written while any value is invalid, and the program stays open until the
			// close timer ends it.
			Assert.Equal(before, File.ReadAllText(Config));
			Assert.False(tool.Exited);
		}

		[Fact]
		public void ShortcutsAreAddedEditedAndDeleted()
		{
			var tool = new ConfigTool(Config);
			tool.Run(form =>
			{
				ConfigTool.Field<TabControl>(form, "mainTabControl").SelectedTab = ConfigTool.Field<TabPage>(form, "shortcutsTabPage");
				ListView list = ConfigTool.Field<ListView>(form, "shortcutsListView");
				ConfigTool.Field<ToolStripButton>(form, "addShortcutToolStripButton").PerformClick();
				// Add opened the edit dialog with an empty hotkey, which the answer filled with
				// "2"; "1" is the shortcut from the copied config.
				Assert.Equal(new[] { "1", "2" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));

				list.Items[0].Selected = true;
				// Editing "1" opens the dialog with that hotkey filled in, so the answer renames
				// it to "3" with the text "Changed".
				ConfigTool.Field<ToolStripButton>(form, "editShortcutToolStripButton").PerformClick();
				list.Items.Cast<ListViewItem>().Single(i => i.Text == "3").Selected = true;
				// For this delete the answer clicks Yes and then OK; Click ignores a caption the
				// dialog lacks, so one handler fits both a confirmation and a message.
				ConfigTool.Field<ToolStripButton>(form, "deleteShortcutToolStripButton").PerformClick();
				Assert.Equal(new[] { "2" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
				ConfigTool.Click(form, "Save");
			}, dialog =>
			{
				var edit = dialog as AddEditShortcutForm;
				if (edit != null)
				{
					TextBox hotkey = (TextBox)dialog.Controls.Find("hotkeyTextBox", true)[0];
					// An empty hotkey means the dialog came from Add and gets "2"; a filled one
					// came from Edit and gets "3". The text chosen on the next line depends on the
					// new hotkey.
					hotkey.Text = hotkey.Text == "" ? "2" : "3";
					dialog.Controls.Find("textTextBox", true)[0].Text = hotkey.Text == "2" ? "Second <b>" : "Changed";
					ConfigTool.Click(dialog, "OK");
				}
				else
				{
					ConfigTool.Click(dialog, "Yes");
					ConfigTool.Click(dialog, "OK");
				}
			});

			string saved = File.ReadAllText(Config);
			// The text is saved HTML-encoded, "<b>" as "&lt;b&gt;", and the attribute then escapes
			// each &, giving "&amp;lt;b&amp;gt;" in the file.
			Assert.Contains("hotkey=\"2\" text=\"Second &amp;lt;b&amp;gt;\"", saved);
			// Hotkey 1 was renamed to 3 and 3 was then deleted, so neither is left.
			Assert.DoesNotContain("hotkey=\"1\"", saved);
			Assert.DoesNotContain("hotkey=\"3\"", saved);
		}

		[Fact]
		public void OnTimeTabEditsThePluginConfig()
		{
			WithPlugin();
			var tool = new ConfigTool(Config);
			tool.Run(form =>
			{
				Assert.Equal("0b3c9a1e-5f1d-4c59-9d3b-6a2f1e7c4d10", ConfigTool.Field<TextBox>(form, "ontimePluginSdkGuidTextBox").Text);
				Assert.Equal("Checkout", ConfigTool.Field<TextBox>(form, "ontimePluginDefectProjectTextBox").Text);

				Set(form, "ontimePluginSdkGuidTextBox", "not-a-guid");
				form.ValidateChildren(ValidationConstraints.None);
				ConfigTool.Click(form, "Save");
				// The timer on this same thread answered the dialog before Save returned, so
				// Dialogs already holds its text.
				Assert.Contains("Please enter a valid value for the OnTime SDK Guid.", tool.Dialogs.Last());

				Set(form, "ontimePluginSdkGuidTextBox", "11111111-2222-3333-4444-555555555555");
				// The [%User%] placeholder is stored exactly as typed, and the read-back below
				// checks it.
				Set(form, "ontimePluginTaskNameTextBox", "Call [%User%] back");
				form.ValidateChildren(ValidationConstraints.None);
				ConfigTool.Click(form, "Save");
			}, dialog => ConfigTool.Click(dialog, "OK"));

			var plugin = new Plugins.OnTime.Settings(PluginConfig);
			Assert.Equal(new Guid("11111111-2222-3333-4444-555555555555"), plugin.SecurityGuid);
			Assert.Equal("Call [%User%] back", plugin.TaskDefaultValues["Name"]);
			Assert.Equal("Checkout", plugin.DefectDefaultValues["ProjectId"]);
		}

		[Fact]
		public void WithoutAConfigItAsksForOneAndCancellingEnds()
		{
			// Null keeps the form's own settings path, where the test expects no config. The
			// fields stay empty, a dialog is shown, and Cancel ends the program's loop itself.
			var tool = new ConfigTool(null);
			tool.Run(form => Assert.Equal("", ConfigTool.Field<TextBox>(form, "chatPollIntervalTextBox").Text), dialog => ConfigTool.Click(dialog, "Cancel"));
			Assert.NotEmpty(tool.Dialogs);
			Assert.True(tool.Exited);
		}
	}
}
