/*
 * Exercises the chat data layer directly. It covers chats moving between the pending, current,
 * ended and abandoned lists of Utils, polling for new lines, the chat log, and the SOAP round trip
 * of chats with its type binder. It also covers the settings reader, shortcut editing and the
 * licence check. Utils keeps chats in static lists and Settings caches one file per process, so
 * tests share state. For that reason they look chats up by their own ids, count list sizes before
 * reading back, load settings through SettingsTests.Load, and the assembly turns test
 * parallelization off.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using VelneTia.DataLayer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelneTia.Tests
{
	public class ChatLifecycleTests
	{
		/// <summary>
		/// Checks that GetChat finds this very instance by its chat and operator id, and returns
		/// the list it sits in.
		/// </summary>
		static ChatType TypeOf(Chat chat)
		{
			ChatType type;
			Assert.Same(chat, Utils.GetChat(chat.ChatId, chat.OperatorId, out type));
			return type;
		}

		[Fact]
		public void ChatMovesThroughPendingCurrentAndEnded()
		{
			Chat chat = Utils.InitiateChat("Ann", "ann@example.com", "Help", "s1", "http://a.example/", "127.0.0.1");
			Assert.Equal(ChatType.Pending, TypeOf(chat));

			Utils.JoinChat(chat, "Bob");
			Assert.Equal(ChatType.Current, TypeOf(chat));
			Assert.Equal("Bob", chat.GetCurrentOperator());

			// Requeueing puts the chat back in pending, drops the current operator and keeps the
			// reason given.
			Utils.RequeueChat(chat, "Billing question");
			Assert.Equal(ChatType.Pending, TypeOf(chat));
			Assert.True(chat.Requeued);
			Assert.Equal("Billing question", chat.RequeueMessage);
			Assert.Null(chat.GetCurrentOperator());

			Utils.JoinChat(chat, "Cy");
			Utils.EndChat(chat);
			Assert.Equal(ChatType.Ended, TypeOf(chat));
			Assert.True(chat.ChatClosed);
			// Both operators stay in the chat's history through the requeue and the end.
			Assert.True(chat.FindOperator("Bob") && chat.FindOperator("Cy"));
		}

		[Fact]
		public void AbandoningOnlyMovesPendingChats()
		{
			Chat pending = Utils.InitiateChat("Ann", "", "", "s2", null, null);
			Utils.AbandonPendingChat(pending.ChatId);
			Assert.Equal(ChatType.Abandoned, TypeOf(pending));
			Assert.True(pending.ChatAbandonedByUser);

			Chat current = Utils.InitiateChat("Ann", "", "", "s3", null, null);
			Utils.JoinChat(current, "Bob");
			// The id of a chat that is no longer pending leaves that chat where it is.
			Utils.AbandonPendingChat(current.ChatId);
			Assert.Equal(ChatType.Current, TypeOf(current));
		}

		[Fact]
		public void GetChatMatchesChatIdAndOperatorId()
		{
			Chat chat = Utils.InitiateChat("Ann", "", "", "s4", null, null);
			ChatType type;
			// Chat ids match regardless of case. A null operator id finds this pending chat, while
			// a random one finds nothing.
			Assert.Same(chat, Utils.GetChat(chat.ChatId.ToUpper(), null, out type));
			Assert.Null(Utils.GetChat(chat.ChatId, Guid.NewGuid().ToString(), out type));
			Assert.Null(Utils.GetChat(Guid.NewGuid().ToString(), null, out type));
		}

		[Fact]
		public void EachSideGetsTheOtherSidesLinesSinceItsLastPoll()
		{
			Chat chat = new Chat("Ann", "", "", "s5", null, null);
			chat.ChatLines.Add(new ChatLine("Ann", "hello", false));
			chat.ChatLines.Add(new ChatLine("Bob", "hi", true));

			// Asking with false returns the line built with true ("hi"), and asking with true
			// returns the one built with false ("hello"), so each side gets the other's lines.
			Assert.Equal(new[] { "hi" }, chat.GetNewChatLines(false).Select(l => l.Text));
			Assert.Equal(new[] { "hello" }, chat.GetNewChatLines(true).Select(l => l.Text));

			// Lines count as new only if they are newer than that side's last poll, so a poll time
			// one second ahead hides the user's line from the operator.
			chat.OperatorLastPoll = DateTime.Now.AddSeconds(1);
			Assert.Empty(chat.GetNewChatLines(true));
		}

		[Fact]
		public void ChatLogShowsTheRatingOnlyWhenAskedAndAllowed()
		{
			// Load swaps the cached settings for a temp file, so the chat log reads
			// AllowUserRating from there.
			SettingsTests.Load("<add key='AllowUserRating' value='true' />");
			Chat chat = new Chat("Ann", "", "Help", "s6", "http://a.example/page", null);
			chat.ChatLines.Add(new ChatLine("Ann", "hello", false));

			// No rating line is written while no rating is set, even though ratings are allowed.
			Assert.DoesNotContain("User Rating", chat.GetChatLog());
			chat.ChatRating = 4;
			string log = chat.GetChatLog();
			Assert.Contains("Referring Url: http://a.example/page", log);
			Assert.Contains("User Rating: 4/5", log);
			Assert.Contains("Ann - hello", log);
			// Passing false leaves the rating out whatever the settings say.
			Assert.DoesNotContain("User Rating", chat.GetChatLog(false));

			SettingsTests.Load("<add key='AllowUserRating' value='false' />");
			Assert.DoesNotContain("User Rating", chat.GetChatLog());
		}

		[Fact]
		public void RefererDataCountsUrlsIgnoringCaseMostFirst()
		{
			var chats = new[] { "http://a/", "http://b/", "HTTP://B/" }
				.Select(r => new Chat("Ann", "", "", "s", r, null)).ToList();
			var data = Utils.GetRefererData(chats);
			Assert.Equal(new[] { 2, 1 }, data.Select(d => d.Count));
			Assert.Equal("http://b/", data[0].Url);
		}
	}

	public class SerializationTests
	{
		[Fact]
		public void TodaysChatsSurviveTheSoapRoundTrip()
		{
			Chat ended = Utils.InitiateChat("Ann", "ann@example.com", "Help", "s7", "http://a/", "127.0.0.1");
			Utils.JoinChat(ended, "Bob");
			ended.ChatLines.Add(new ChatLine("Ann", "hello <there>", false));
			ended.ChatRating = 5;
			Utils.EndChat(ended);
			Chat abandoned = Utils.InitiateChat("Dan", "", "Other", "s8", null, null);
			Utils.AbandonPendingChat(abandoned.ChatId);

			var info = new OperatorInfo("Bob");
			string userData = Utils.SoapSerialize(new[] { info });
			string xml = Utils.WriteChatsToXml(userData);

			// Sizes are taken first because reading back appends restored copies to lists that
			// already hold chats from this and earlier tests.
			int endedBefore = Utils.GetEndedChats().Count, abandonedBefore = Utils.GetAbandonedChats().Count;
			using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
			{
				while (reader.Read())
				{
					if (reader.Name == "EndedChats" && reader.IsStartElement())
						Utils.ReadEndedChats(reader.ReadInnerXml());
					if (reader.Name == "AbandonedChats" && reader.IsStartElement())
						Utils.ReadAbandonedChats(reader.ReadInnerXml());
				}
			}

			var endedNow = Utils.GetEndedChats();
			Assert.True(endedNow.Count > endedBefore);
			Chat restored = endedNow.Last(c => c.ChatId == ended.ChatId);
			// A new instance, so the values below really came through the XML; the angle brackets
			// in the line text survive the escaping.
			Assert.NotSame(ended, restored);
			Assert.Equal("hello <there>", restored.ChatLines.Single().Text);
			Assert.Equal("Bob", restored.LastOperator);
			Assert.Equal(5, restored.ChatRating);
			Assert.Equal("127.0.0.1", restored.IpAddress);
			Assert.Contains(Utils.GetAbandonedChats().Skip(abandonedBefore), c => c.ChatId == abandoned.ChatId);

			OperatorInfo operatorBack = Utils.SoapDeserialize<OperatorInfo[]>(userData).Single();
			Assert.Equal("Bob", operatorBack.UserName);
			// A new OperatorInfo carries one entry in PresentTimes, and it comes back after the
			// round trip.
			Assert.Single(operatorBack.PresentTimes);
		}

		[Serializable]
		public class Outsider
		{
			public int Value;
		}

		[Fact]
		public void BinderRefusesTypesFromOutsideTheChatData()
		{
			// Outsider is serializable, so writing it works. Reading it back is refused because
			// its type is outside the chat data that the deserializer's binder lets through.
			string xml = Utils.SoapSerialize(new Outsider());
			Assert.Throws<SerializationException>(() => Utils.SoapDeserialize<object>(xml));
		}
	}

	public class SettingsTests
	{
		/// <summary>
		/// Writes a temp config with the given settings and shortcuts sections, drops the cached
		/// settings and loads that file, so later Settings.Get() calls return it. The path is
		/// returned for tests that read the file.
		/// </summary>
		internal static string Load(string settings, string shortcuts = "")
		{
			string path = Path.Combine(Path.GetTempPath(), "velnetia-test-" + Guid.NewGuid() + ".config");
			File.WriteAllText(path, "<?xml version='1.0'?><VelneTia><settings>" + settings + "</settings><shortcuts>" + shortcuts + "</shortcuts></VelneTia>");
			Settings.Refresh();
			Settings.Get(path);
			return path;
		}

		[Fact]
		public void BadValuesFallBackAndAbsentKeysKeepDefaults()
		{
			Load("<add key='GreetingMessage' value='Hello'></add><add key='ChatPollInterval' value='x' /><add key='SmtpPort' value='-1' /><add key='AllowUserRating' value='maybe' />" +
				"<add key='ChatRequestPoll' value='0' /><add key='ClearChatsAfter' value='0' /><add key='AllowedDomains' value='a.com, b.com' />" +
				"<add key='OperatorPassword' value='pw' />");
			Settings s = Settings.Get();
			// "x" falls back to 2, -1 falls back to 25 and "maybe" keeps rating allowed. 0 is kept
			// for ChatRequestPoll but replaced by 7 for ClearChatsAfter, and the domains are split
			// on commas and trimmed.
			Assert.Equal(2, s.ChatPollInterval);
			Assert.Equal(25, s.SmtpPort);
			Assert.True(s.AllowUserRating);
			Assert.Equal(0, s.ChatRequestPoll);
			Assert.Equal(7, s.ClearChatsAfter);
			Assert.Equal(new[] { "a.com", "b.com" }, s.AllowedDomains);
			Assert.Equal("pw", s.OperatorPassword);
			Assert.Equal("Hello", s.GreetingMessage);
			// Keys absent from the file keep their defaults: wait delay 45, delayed chat mail off
			// and config permissions on.
			Assert.Equal(45, s.ChatPollWaitDelay);
			Assert.False(s.AllowDelayedChatMail);
			Assert.True(s.HasConfigPermissions);
		}

		[Fact]
		public void ShortcutsAreReadSortedAndDecodedSkippingIncompleteOnes()
		{
			// The attribute "Bye &amp;lt;3" reads as "Bye &lt;3" and is HTML-decoded to "Bye <3".
			// "c" has no text and is skipped, and the rest come sorted by hotkey.
			Load("", "<shortcut hotkey='b' text='Bye &amp;lt;3' /><shortcut hotkey='a' text='Hi' /><shortcut hotkey='c' />");
			var shortcuts = Settings.Get().Shortcuts;
			Assert.Equal(new[] { "a", "b" }, shortcuts.Select(s => s.Hotkey));
			Assert.Equal("Bye <3", shortcuts[1].Text);
		}

		[Fact]
		public void ShortcutsAreAddedEditedAndDeletedInTheFile()
		{
			string path = Load("", "<shortcut hotkey='a' text='Hi' />");
			// The square brackets around the hotkey are dropped, and the text is stored
			// HTML-encoded, which the attribute escapes again.
			Settings.AddEditShortcut("[b]", "Bye <now>", false, null);
			Assert.Contains("hotkey=\"b\" text=\"Bye &amp;lt;now&amp;gt;\"", File.ReadAllText(path));
			Assert.Contains(Settings.Get().Shortcuts, s => s.Hotkey == "b" && s.Text == "Bye <now>");

			// With true and the old hotkey "a", the call replaces "a" by "c" instead of adding.
			Settings.AddEditShortcut("c", "Changed", true, "a");
			Assert.Equal(new[] { "b", "c" }, Settings.Get().Shortcuts.Select(s => s.Hotkey));
			Assert.DoesNotContain("hotkey=\"a\"", File.ReadAllText(path));

			// An add (false) that also passes an old hotkey is expected to write nothing.
			Settings.AddEditShortcut("d", "Dup", false, "b");
			Assert.DoesNotContain("\"d\"", File.ReadAllText(path));

			Settings.DeleteShortcut("b");
			Assert.DoesNotContain("hotkey=\"b\"", File.ReadAllText(path));
			Assert.Contains("hotkey=\"c\"", File.ReadAllText(path));
		}
	}

	public class LicenseKeyTests
	{
		static LicenseKey Fresh()
		{
			// Passing true allows the non-public constructor, so each instance reads the licence
			// file as it is at that moment.
			return (LicenseKey)Activator.CreateInstance(typeof(LicenseKey), true);
		}

		[Fact]
		public void MissingOrUnverifiedLicenceKeepsOneOperator()
		{
			// Path.Combine does not expand "~", so this is a folder literally named ~ under the
			// working directory, where the key is expected to look outside a web host.
			string dir = Path.Combine("~", "bin");
			string file = Path.Combine(dir, "velnetia.licx");
			if (File.Exists(file))
				File.Delete(file);
			LicenseKey none = Fresh();
			Assert.False(none.LicenseFileFound);
			Assert.False(none.IsValid);
			// With no licence file the limit is one operator.
			Assert.Equal(1, none.OperatorLimit);

			Directory.CreateDirectory(dir);
			// A well-formed licence with an arbitrary key that claims five operators is found but
			// not valid, so the limit stays at one.
			File.WriteAllText(file, "<license><email>a@example.com</email><key>" +
				Convert.ToBase64String(Enumerable.Range(1, 40).Select(i => (byte)i).ToArray()) + "</key><operators>5</operators></license>");
			try
			{
				LicenseKey forged = Fresh();
				Assert.True(forged.LicenseFileFound);
				Assert.False(forged.IsValid);
				Assert.Equal(1, forged.OperatorLimit);
			}
			finally
			{
				// Removes the literal ~ folder under the working directory, not the home folder,
				// since Directory.Delete does not expand ~.
				Directory.Delete("~", true);
			}
		}
	}
}
