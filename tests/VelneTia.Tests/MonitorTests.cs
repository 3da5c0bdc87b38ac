/*
 * Runs the monitor scenarios against a separate site that the tests of this class share through
 * the class fixture. Each test drives visitors and operators through Client sessions. It then
 * waits with Site.WaitUntil for what the background monitor produces: timeouts, log files,
 * scheduled mail and config reloads. Tests that change the config restore it with WriteConfig("")
 * in a finally block, and operators log out, or are timed out in the first test, so the next test
 * starts with the default settings and with no operator holding a login.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace VelneTia.Tests
{
	/// <summary>
	/// A site of its own, since these tests restart it and change its config.
	/// </summary>
	public sealed class MonitorSite : Site
	{
		/// <summary>
		/// Port 18180 keeps this server apart from the shared site on 18080; null settings make the
		/// base constructor write the default config and then start the server.
		/// </summary>
		public MonitorSite() : base(18180, null)
		{
		}
	}

	public class MonitorTests : IClassFixture<MonitorSite>
	{
		private readonly MonitorSite _site;

		public MonitorTests(MonitorSite site)
		{
			_site = site;
		}

		[Fact]
		public void SidesThatStopPollingAreTimedOut()
		{
			// Four sessions: a visitor who never polls, one who polls once and then stops, one who
			// keeps polling, and an operator who joins the last two.
			var gone = new Client(_site);
			gone.StartChat("Gone", "Never polled");
			var leaving = new Client(_site);
			string leavingCid = leaving.StartChat("Lea", "Leaving");
			var staying = new Client(_site);
			string stayingCid = staying.StartChat("Sam", "Staying");
			var op = new Client(_site);
			Assert.True(op.Login("Ivy")["Success"]);
			op.Join(leavingCid);
			op.Join(stayingCid);
			// After this single poll the leaving visitor goes silent, and that is what the monitor
			// must notice.
			leaving.Poll(leavingCid);

			// The operator and one visitor go on polling; after ten poll intervals the other
			// visitor has left and the never-polled chat is abandoned.
			string left = null;
			// Each round keeps the staying visitor and the operator alive and picks up the first
			// non-empty StatusMessage in the operator's chats. With the one-second
			// ChatPollInterval that WriteConfig sets, the 30-second limit leaves ample room.
			Site.WaitUntil(() =>
			{
				staying.Poll(stayingCid);
				foreach (dynamic chat in Client.Items((object)op.OperatorPoll(leavingCid, stayingCid)["OperatorChats"]))
					if (chat["StatusMessage"] != "")
						left = chat["StatusMessage"];
				Thread.Sleep(500);
				return left != null;
			}, 30);
			Assert.Contains("Lea has left the chat.", left);
			// The console page is loaded before the grids are read from the poll, as Join does.
			op.Get("op/VelneTiaOperator.aspx");
			Assert.Contains("Never polled", (string)op.OperatorPoll()["AbandonedChats"]);

			// Now the operator stops polling: the visitor is told, and the operator is logged out.
			Site.WaitUntil(() =>
			{
				Thread.Sleep(500);
				return staying.Poll(stayingCid)["BottomStatusMessage"].Contains("The operator has left this chat.");
			}, 30);
			// Once no operator is logged in, the chat button resource serves the image set by
			// ChatUnavailableImageUrl.
			Site.WaitUntil(() => new Client(_site).Get("VelneTiaResource.axd?h=x").Contains("requestChat_d.png"), 30);
		}

		[Fact]
		public void ChatsAndOperatorsAreLoggedAndRestoredAfterARestart()
		{
			var visitor = new Client(_site);
			string cid = visitor.StartChat("Rex", "Before restart");
			var op = new Client(_site);
			Assert.True(op.Login("Kim")["Success"]);
			dynamic join = op.Join(cid);
			visitor.Call("VelneTia_Chat", new { cid, oid = "", chatText = "Remember me" });
			// Ending the chat and logging out leaves both the chat and the operator to be written
			// to the logs.
			op.Call("EndChat", new { cid, aid = join["oid"] });
			op.Call("LogoutOperator", new { });

			string logs = Path.Combine(_site.Root, "Logs");
			// The day log is named by the local date as day, month and year with no separators, so
			// a run that crosses midnight looks in the wrong file.
			string dayLog = Path.Combine(logs, DateTime.Now.ToString("ddMMyyyy") + ".log");
			Site.WaitUntil(() => File.Exists(dayLog) && File.ReadAllText(dayLog).Contains(cid), 30);
			Assert.Contains("Kim", File.ReadAllText(Path.Combine(logs, "userdata.log")));

			// The restart reuses the same Root, so the Logs folder survives and the checks below
			// read what the site restored from it.
			_site.Stop();
			_site.Start();

			var back = new Client(_site);
			Assert.True(back.Login("Lou")["Success"]);
			try
			{
				back.Get("op/VelneTiaOperator.aspx");
				// The ended chat, its transcript and the stats mail listing both the operator from
				// before the restart and the new one all depend on the restored data.
				Assert.Contains("Before restart", (string)back.OperatorPoll()["EndedChats"]);
				Assert.Contains("Rex - Remember me", back.Get("VelneTiaLogFileHandler.ashx?cid=" + cid));
				back.Call("GenerateStatsEmail", new { });
				_site.Mail.WaitFor("VelneTia Statistics for", "<td>Kim</td>", "<td>Lou</td>");
			}
			finally
			{
				back.Call("LogoutOperator", new { });
			}
		}

		[Fact]
		public void SummaryMailGoesOutAtTheSummaryTime()
		{
			new Client(_site).StartChat("Sue", "Summary", "http://summary.example/?a=1&b=2");
			var op = new Client(_site);
			Assert.True(op.Login("Max")["Success"]);
			try
			{
				// ChatSummaryTime is a time of day three seconds ahead in HH:mm:ss;
				// MailSink.WaitFor then allows 30 seconds for the mail to arrive.
				_site.WriteConfig("<add key='ChatSummaryTime' value='" + DateTime.Now.AddSeconds(3).ToString("HH:mm:ss") + "' />");
				// The referrer's & has to appear as &amp; in the mail's HTML table.
				string mail = _site.Mail.WaitFor("VelneTia Statistics for", "<td>Max</td>", "referring URLs", "<td>http://summary.example/?a=1&amp;b=2</td>");
				// No brace-wrapped uppercase token such as {NAME} may be left unreplaced in the
				// mail.
				Assert.DoesNotMatch("\\{[A-Z]+\\}", mail);
			}
			finally
			{
				op.Call("LogoutOperator", new { });
				_site.WriteConfig("");
			}
		}

		[Fact]
		public void AStepThatThrowsDoesNotStopTheMonitor()
		{
			var op = new Client(_site);
			Assert.True(op.Login("Uma")["Success"]);
			try
			{
				// With no sender address the summary mail throws when its time comes.
				_site.WriteConfig("<add key='NotifyEmailFrom' value='' /><add key='ChatSummaryTime' value='" + DateTime.Now.AddSeconds(5).ToString("HH:mm:ss") + "' />");
				// This chat is started after the failing summary is scheduled, so seeing it listed
				// as abandoned shows the monitor kept running its later steps.
				new Client(_site).StartChat("Una", "After the failure");
				op.Get("op/VelneTiaOperator.aspx");
				Site.WaitUntil(() =>
				{
					Thread.Sleep(500);
					return ((string)op.OperatorPoll()["AbandonedChats"]).Contains("After the failure");
				}, 30);
			}
			finally
			{
				op.Call("LogoutOperator", new { });
				_site.WriteConfig("");
			}
		}

		[Fact]
		public void ChatsAreLoggedWhileNoOperatorIsIn()
		{
			// With no operator in, the operators' data is the same at each log write. The monitor
			// starts with the first chat-button request.
			new Client(_site).Get("VelneTiaResource.axd?h=x");
			string dayLog = Path.Combine(_site.Root, "Logs", DateTime.Now.ToString("ddMMyyyy") + ".log");
			// The second entry shows that a log write still happens when the operators' data is
			// unchanged since the first.
			foreach (string subject in new[] { "First unanswered", "Second unanswered" })
			{
				string cid = new Client(_site).StartChat("Uli", subject);
				Site.WaitUntil(() => File.Exists(dayLog) && File.ReadAllText(dayLog).Contains(cid), 40);
			}
		}

		[Fact]
		public void ConfigChangesArePickedUpWhileRunning()
		{
			// The monitor, which watches the config, starts with the first chat-button request.
			var visitor = new Client(_site);
			// Before the change, any host gets the button script, and the request form asks for a
			// name.
			Assert.Contains("i_d.innerHTML", visitor.Get("VelneTiaResource.axd?h=evil.example"));
			Assert.Contains("chatRequestNameTextbox", visitor.Get("VelneTia.aspx"));
			try
			{
				_site.WriteConfig("<add key='AllowedDomains' value='shop.example, other.example' /><add key='RequireUserInformation' value='false' />");
				// A host outside AllowedDomains now gets an empty answer; the wait covers the time
				// the site takes to reload.
				Site.WaitUntil(() => visitor.Get("VelneTiaResource.axd?h=evil.example").Length == 0, 20);
				// The host match ignores case and the space after each comma in the list.
				Assert.Contains("i_d.innerHTML", visitor.Get("VelneTiaResource.axd?h=Other.Example"));

				// A fresh session is used because, with RequireUserInformation false, the page
				// starts a chat at once and carries its cid.
				string page = new Client(_site).Get("VelneTia.aspx");
				Assert.Contains("var cid=", page);
				// If chatMainContainer were missing, IndexOf would give -1 and Substring would
				// throw, which also fails the test.
				Assert.DoesNotContain("chatRequestNameTextbox", page.Substring(page.IndexOf("chatMainContainer")));
			}
			finally
			{
				_site.WriteConfig("");
			}
		}
	}
}
