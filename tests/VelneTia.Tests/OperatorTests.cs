/*
 * Exercises the operator side of the shared site on 18080: login rules, moving a chat between the
 * pending, current and ended states, away status, shortcuts and operator-to-operator chat. Every
 * test that logs in calls LogoutOperator in a finally block. A leftover login would make later
 * logins fail, because with no valid licence a second operator name is refused. Tests in the
 * "site" collection run one after another against the same server, so this ordering rule matters.
 */
using System.IO;
using System.Linq;
using System.Net;
using Xunit;

namespace VelneTia.Tests
{
	[Collection("site")]
	public class OperatorTests
	{
		private readonly Site _site;

		public OperatorTests(Site site)
		{
			_site = site;
		}

		[Fact]
		public void LoginChecksNamePasswordAndTheLicenceLimit()
		{
			var op = new Client(_site);
			// An empty name and a wrong password are each rejected with their own message before
			// any login is made.
			Assert.Equal("Please enter a valid operator name.", op.Call("LoginOperator", new { username = "", password = "operator" })["ErrorMessage"]);
			Assert.Equal("The password you entered was incorrect.", op.Call("LoginOperator", new { username = "Al", password = "wrong" })["ErrorMessage"]);
			Assert.True(op.Login("Al")["Success"]);
			try
			{
				string console = op.Get("op/VelneTiaOperator.aspx");
				// Without a licence key the console still loads and starts its poll loop.
				Assert.Contains("License key invalid or not found!", console);
				Assert.Contains("velneTia_Operator_PollServer();", console);

				var second = new Client(_site);
				Assert.Equal("The login name you entered was already in use.", second.Login("Al")["ErrorMessage"]);
				// With one operator in, a repeated name and a new name are refused for different
				// reasons.
				Assert.Contains("too many operators", (string)second.Login("Bo")["ErrorMessage"]);
			}
			finally
			{
				op.Call("LogoutOperator", new { });
			}
			// After logout the poll and the console both fall back to the logged-out state.
			Assert.Contains("You must be logged in.", (string)op.OperatorPoll()["Message"]);
			Assert.Contains("txtPassword", op.Get("op/VelneTiaOperator.aspx"));
		}

		[Fact]
		public void EndRequeueAndTranscriptMoveTheChat()
		{
			var visitor = new Client(_site);
			string cid = visitor.StartChat("Eli", "Refund");
			var op = new Client(_site);
			Assert.True(op.Login("Ed")["Success"]);
			try
			{
				dynamic join = op.Join(cid);
				// Requeueing replaces the question and returns the chat to the pending grid, which
				// the visitor sees as Requeued on its next poll.
				op.Call("RequeueChat", new { cid, oid = join["oid"], newQuestion = "Needs billing" });
				dynamic poll = visitor.Poll(cid);
				Assert.True(poll["Requeued"]);
				Assert.Contains("returned to the chat queue", (string)poll["BottomStatusMessage"]);
				Assert.Contains("Needs billing", (string)op.OperatorPoll()["PendingChats"]);

				// A second Join is needed because the chat went back to pending; Join reads the
				// operator id afresh from the pending grid.
				join = op.Join(cid);
				Assert.Equal("Needs billing", join["Subject"]);
				visitor.Call("VelneTia_Chat", new { cid, oid = "", chatText = "Where is my refund?" });
				Assert.Equal("You have ended this chat.", op.Call("EndChat", new { cid, aid = join["oid"] }));
				// Ending the chat mails a log holding both the subject and the visitor's line.
				_site.Mail.WaitFor("VelneTia Log", "Refund", "Eli - Where is my refund?");
				Assert.Contains("Refund", (string)op.OperatorPoll()["EndedChats"]);

				string transcript = op.Get("VelneTiaLogFileHandler.ashx?cid=" + cid);
				Assert.Contains("Referring Url: http://shop.example/page", transcript);
				Assert.Contains("Eli - Where is my refund?", transcript);
			}
			finally
			{
				op.Call("LogoutOperator", new { });
			}
		}

		[Fact]
		public void AwayTreeAndReferrerCountsShow()
		{
			new Client(_site).StartChat("Fay", "Counting", "http://counted.example/");
			var op = new Client(_site);
			Assert.True(op.Login("Flo")["Success"]);
			try
			{
				op.Get("op/VelneTiaOperator.aspx");
				dynamic poll = op.OperatorPoll();
				Assert.Contains("Flo", (string)poll["CurrentChats"]);
				// Newlines and tabs are stripped so the row can be matched as one string: the URL
				// cell followed by its count of 1.
				Assert.Contains("<td>http://counted.example/</td><td>1</td>", ((string)poll["ReferringUrls"]).Replace("\n", "").Replace("\t", ""));
				Assert.False(poll["SetAway"]);

				op.Call("SetOperatorAway", new { operatorName = "Flo" });
				Assert.True(op.OperatorPoll()["SetAway"]);
				// While the only operator is away, the chat button shows the unavailable image.
				Assert.Contains("requestChat_d.png", op.Get("VelneTiaResource.axd?h=x"));
				// ChangeStatus switches the away flag back off.
				op.Call("ChangeStatus", new { });
				Assert.False(op.OperatorPoll()["SetAway"]);
			}
			finally
			{
				op.Call("LogoutOperator", new { });
			}
		}

		[Fact]
		public void ShortcutsAreAddedEditedAndDeletedInTheConfig()
		{
			var op = new Client(_site);
			Assert.True(op.Login("Gus")["Success"]);
			try
			{
				op.Get("op/VelneTiaOperator.aspx");
				// Shortcut '1' is the one WriteConfig puts in every config.
				Assert.Contains("velneTia_Operator_ShortcutClick('1')", WebUtility.HtmlDecode(op.OperatorPoll()["Shortcuts"]));

				// The brackets around [g] are dropped in the stored hotkey, while the text is kept
				// exactly, angle brackets included, in ShortcutsObj.
				op.Call("AddEditShortcut", new { hotkey = "[g]", text = "Good <day>", isEditMode = false, oldHotkey = "" });
				Assert.Contains("hotkey=\"g\"", File.ReadAllText(_site.ConfigPath));
				dynamic poll = op.OperatorPoll();
				Assert.Contains(Client.Items((object)poll["ShortcutsObj"]), s => s["Hotkey"] == "g" && s["Text"] == "Good <day>");

				// Edit mode renames the hotkey from g to h in place instead of adding a second
				// entry.
				op.Call("AddEditShortcut", new { hotkey = "h", text = "Hello", isEditMode = true, oldHotkey = "g" });
				Assert.DoesNotContain("hotkey=\"g\"", File.ReadAllText(_site.ConfigPath));
				Assert.Contains("hotkey=\"h\" text=\"Hello\"", File.ReadAllText(_site.ConfigPath));

				op.Call("DeleteShortcut", new { hotkey = "h" });
				Assert.DoesNotContain("hotkey=\"h\"", File.ReadAllText(_site.ConfigPath));
				// The deletion reaches the grid when the site reloads the changed config.
				Site.WaitUntil(() => { dynamic p = op.OperatorPoll(); return p["ShortcutsChanged"] && !WebUtility.HtmlDecode(p["Shortcuts"]).Contains("('h')"); }, 20);
			}
			finally
			{
				op.Call("LogoutOperator", new { });
			}
		}

		[Fact]
		public void OperatorChatAndSummaryMail()
		{
			var op = new Client(_site);
			Assert.True(op.Login("Hal")["Success"]);
			try
			{
				string line = op.Call("OperatorChat", new { chatText = "Lunch <now>?" });
				Assert.Contains("Hal: Lunch &lt;now&gt;?", line);
				// The sender's own poll does not echo its chat line back.
				Assert.Null(op.OperatorPoll()["OperatorChatLines"]);

				// A session with no login cannot request the stats mail.
				Assert.Contains("You must be logged in.", (string)new Client(_site).Call("GenerateStatsEmail", new { })["Message"]);
				op.Call("GenerateStatsEmail", new { });
				_site.Mail.WaitFor("VelneTia Statistics for", "<td>Hal</td>");
			}
			finally
			{
				op.Call("LogoutOperator", new { });
			}
		}
	}
}
