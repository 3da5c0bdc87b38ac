/*
 * Runs each visitor-facing chat flow against the shared Site fixture, with one Client acting as
 * the visitor and, where needed, another logged in as an operator. Tests check served scripts,
 * form responses, poll results and captured mail. Because operator login changes what every
 * visitor sees, each test that logs an operator in logs it out in a finally block.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;

namespace VelneTia.Tests
{
	/// <summary>
	/// The "site" collection gives every test here the same Site instance, and xUnit runs the tests
	/// of one collection one at a time.
	/// </summary>
	[Collection("site")]
	public class VisitorTests
	{
		private readonly Site _site;

		public VisitorTests(Site site)
		{
			_site = site;
		}

		[Fact]
		public void ChatButtonScriptFollowsOperatorAvailability()
		{
			// With no operator online, the script shows the disabled button image and opens no
			// chat window.
			var visitor = new Client(_site);
			string script = visitor.Get("VelneTiaResource.axd?h=shop.example");
			Assert.Contains("requestChat_d.png", script);
			Assert.DoesNotContain("window.open", script);
			Assert.Contains("i_d.innerHTML = n_h", script);

			var op = new Client(_site);
			// Logging an operator in is what switches the same visitor request to the enabled
			// image and the popup call.
			Assert.True(op.Login("Button")["Success"]);
			try
			{
				script = visitor.Get("VelneTiaResource.axd?h=shop.example");
				Assert.Contains("/images/requestChat.png", script);
				// The popup address is built from the loopback host and the fixture's port, so the
				// assertion follows whatever port Site chose.
				Assert.Contains("window.open('http://127.0.0.1:" + _site.Port + "/VelneTia.aspx?r=' + r_u", script);

				// After ChangeStatus, the disabled image is expected again even though the
				// operator is still logged in.
				op.Call("ChangeStatus", new { });
				Assert.Contains("requestChat_d.png", visitor.Get("VelneTiaResource.axd?h=shop.example"));
			}
			finally
			{
				// A leftover online operator would break the first assertions of the button test
				// if it ran later.
				op.Call("LogoutOperator", new { });
			}
		}

		[Fact]
		public void RequestFormStartsTheChatOrIsRefused()
		{
			var visitor = new Client(_site);
			string page = visitor.Get("VelneTia.aspx");
			Assert.Contains("chatRequestNameTextbox", page);

			// Both refused posts reuse the first page, so neither depends on the other's response.
			string empty = visitor.PostBack("VelneTia.aspx", page, new Dictionary<string, string> {
				{ "chatRequestNameTextbox", "" }, { "chatRequestEmailTextbox", "a@example.com" },
				{ "chatRequestSubjectTextbox", "Hi" }, { "chatRequestButton", "Start Chat" } });
			// The absence of "var cid=" shows that no chat was created.
			Assert.DoesNotContain("var cid=", empty);
			Assert.Contains("Please enter your name.", empty);

			string bracket = visitor.PostBack("VelneTia.aspx", page, new Dictionary<string, string> {
				{ "chatRequestNameTextbox", "A[nn" }, { "chatRequestEmailTextbox", "a@example.com" },
				{ "chatRequestSubjectTextbox", "Hi" }, { "chatRequestButton", "Start Chat" } });
			Assert.DoesNotContain("var cid=", bracket);
			Assert.Contains("invalid character", bracket);

			string cid = visitor.StartChat("Ann");
			Assert.NotEmpty(cid);
			dynamic poll = visitor.Poll(cid);
			Assert.False(poll["OperatorJoined"]);
		}

		[Fact]
		public void LinesPassBothWaysOnceAnOperatorJoined()
		{
			var visitor = new Client(_site);
			string cid = visitor.StartChat("Bea", "Order 42");
			var op = new Client(_site);
			Assert.True(op.Login("Olga")["Success"]);
			try
			{
				// The subject given to StartChat is expected in the operator's pending list before
				// the join.
				Assert.Contains("Order 42", (string)op.OperatorPoll()["PendingChats"]);
				dynamic join = op.Join(cid);
				Assert.Equal("Bea", join["Requestor"]);

				// The line holds a bare host name and a mail address, and the visitor should
				// receive both as links.
				op.Call("VelneTia_Chat", new { cid, oid = join["oid"], chatText = "See www.example.com or write to help@example.com" });
				dynamic poll = visitor.Poll(cid, true);
				Assert.True(poll["OperatorJoined"]);
				Assert.Equal("Olga", poll["OperatorName"]);
				Assert.Contains("Olga has joined the chat.", (string)poll["TopStatusMessage"]);
				string line = (string)Client.Items((object)poll["NewChatLines"])[0];
				Assert.Contains("<a href='http://www.example.com'", line);
				Assert.Contains("<a href='mailto:help@example.com'>help@example.com</a>", line);

				// The visitor sends an empty oid, and the operator should get the markup
				// HTML-escaped with the typing flag set.
				visitor.Call("VelneTia_Chat", new { cid, oid = "", chatText = "Thanks <b>" });
				dynamic chat = Client.Items((object)op.OperatorPoll(cid)["OperatorChats"]).Single();
				Assert.True(chat["UserTyping"]);
				Assert.Contains("Thanks &lt;b&gt;", (string)Client.Items((object)chat["NewChatLines"])[0]);
			}
			finally
			{
				op.Call("LogoutOperator", new { });
			}
		}

		[Fact]
		public void WaitingVisitorCanContinueOrLeaveAMessage()
		{
			var visitor = new Client(_site);
			string cid = visitor.StartChat("Cal", "Waiting");
			// The test waits until the site marks the visitor as waiting, polling for up to 10
			// units of Site.WaitUntil's timeout.
			Site.WaitUntil(() => visitor.Poll(cid)["UserWaiting"], 10);

			visitor.Call("VelneTiaContinueWaiting", new { cid });
			Assert.False(visitor.Poll(cid)["UserWaiting"]);
			Site.WaitUntil(() => visitor.Poll(cid)["UserWaiting"], 10);

			// The leave-message form is expected to carry the chat's subject, which here is
			// "Waiting".
			string form = visitor.PostBack("VelneTia.aspx", visitor.LastPage, new Dictionary<string, string> { { "hidChatId", cid }, { "btnLeaveMessage", "Leave a Message" } });
			Assert.Contains("value=\"Waiting\"", form);
			string sent = visitor.PostBack("VelneTia.aspx", form, new Dictionary<string, string> {
				{ "txtEmail", "cal@example.com" }, { "txtBody", "Please call me back." }, { "btnSendEmail", "Send" } });
			Assert.Contains("your message has been sent", sent);
			string mail = _site.Mail.WaitFor("VelneTia Message - Waiting", "cal@example.com", "Please call me back.");
			Assert.Contains("support@localhost", mail);
		}

		[Fact]
		public void RatingIsStoredAndMailedAfterTheTranscript()
		{
			var visitor = new Client(_site);
			string cid = visitor.StartChat("Dee", "Rate me");
			var op = new Client(_site);
			Assert.True(op.Login("Rita")["Success"]);
			try
			{
				dynamic join = op.Join(cid);
				// The first rating of 9 is accepted while the chat is open, and the log mail sent
				// after EndChat is expected to read 3/5.
				Assert.True(visitor.Call("VelneTiaRateChat", new { cid, rating = 9 }));
				op.Call("EndChat", new { cid, aid = join["oid"] });
				_site.Mail.WaitFor("VelneTia Log", "User Rating: 3/5");

				// Rating again after the chat has ended produces a separate rating mail.
				visitor.Call("VelneTiaRateChat", new { cid, rating = 5 });
				_site.Mail.WaitFor("VelneTia Chat Rating Submitted", "Rating: 5/5");
				Assert.Contains("The operator has closed this chat.", (string)visitor.Poll(cid)["BottomStatusMessage"]);
			}
			finally
			{
				op.Call("LogoutOperator", new { });
			}
		}
	}
}
