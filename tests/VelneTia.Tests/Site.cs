using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Script.Serialization;
using Xunit;

namespace VelneTia.Tests
{
	/// <summary>
	/// A copy of the built site, started by host/start as the README starts it, with its own
	/// velnetia.config and a mail sink.
	/// </summary>
	public class Site : IDisposable
	{
		public static readonly string Top = FindTop();
		public readonly string Root;
		public readonly int Port;
		public readonly MailSink Mail = new MailSink();
		private Process _process;

		public Site() : this(18080, null)
		{
		}

		internal Site(int port, string settings)
		{
			Port = port;
			Root = Path.Combine(Path.GetTempPath(), "velnetia-site-" + Guid.NewGuid().ToString("N"));
			Copy(Path.Combine(Top, "VelneTia"), Root);
			// The plugin calls the OnTime stand-in on this site's port.
			string plugin = Path.Combine(Root, "plugins", "OnTime", "OnTimePlugin.config");
			File.WriteAllText(plugin, File.ReadAllText(plugin).Replace(":8080/", ":" + port + "/"));
			WriteConfig(settings ?? "");
			Start();
		}

		static string FindTop()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "VelneTia.slnx")))
				dir = Path.GetDirectoryName(dir);
			return dir;
		}

		static void Copy(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from))
				File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
			foreach (string dir in Directory.GetDirectories(from))
				Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
		}

		public string ConfigPath
		{
			get { return Path.Combine(Root, "velnetia.config"); }
		}

		/// <summary>
		/// Short times for the tests; settings given later in the list win.
		/// </summary>
		public void WriteConfig(string settings)
		{
			File.WriteAllText(ConfigPath, "<?xml version='1.0' encoding='utf-8'?><VelneTia><settings>" +
				"<add key='ChatPollInterval' value='1' /><add key='ChatPollWaitDelay' value='3' />" +
				"<add key='SmtpServer' value='127.0.0.1' /><add key='SmtpPort' value='" + Mail.Port + "' />" +
				"<add key='NotifyEmail' value='support@localhost' /><add key='NotifyEmailFrom' value='velnetia@localhost' />" +
				"<add key='OperatorPassword' value='operator' /><add key='AllowDelayedChatMail' value='true' />" +
				"<add key='AllowUserRating' value='true' /><add key='ChatAvailableImageUrl' value='images/requestChat.png' />" +
				"<add key='ChatUnavailableImageUrl' value='images/requestChat_d.png' />" + settings +
				"</settings><shortcuts><shortcut hotkey='1' text='Thank you.' /></shortcuts></VelneTia>");
			if (_process == null)
				return;
			// A running site reloads the file when it changes, and may read it half written; a
			// last change once it is whole makes it read the whole file.
			Thread.Sleep(1000);
			File.SetLastWriteTime(ConfigPath, DateTime.Now);
			Thread.Sleep(1000);
		}

		public void Start()
		{
			var info = new ProcessStartInfo("bash", Path.Combine(Top, "host", "start")) { UseShellExecute = false };
			info.EnvironmentVariables["SITE_ROOT"] = Root;
			info.EnvironmentVariables["RUN_DIR"] = Root + ".run";
			info.EnvironmentVariables["HTTP_PORT"] = Port.ToString();
			info.EnvironmentVariables["FASTCGI_PORT"] = (Port + 1000).ToString();
			_process = Process.Start(info);
			DateTime until = DateTime.Now.AddSeconds(120);
			while (true)
			{
				try
				{
					if (new Client(this).Get("VelneTiaAttention.aspx").Contains("form1"))
						return;
				}
				catch (WebException)
				{
				}
				if (DateTime.Now > until)
				{
					Stop();
					Assert.True(false, "the site did not start");
				}
				Thread.Sleep(500);
			}
		}

		public void Stop()
		{
			Process.Start("kill", "-TERM " + _process.Id).WaitForExit();
			_process.WaitForExit(20000);
			// The server's port is free again once nothing answers on it.
			Thread.Sleep(1000);
		}

		public void Dispose()
		{
			Stop();
			Mail.Dispose();
			Directory.Delete(Root, true);
			Directory.Delete(Root + ".run", true);
		}

		public static void WaitUntil(Func<bool> condition, int seconds)
		{
			DateTime until = DateTime.Now.AddSeconds(seconds);
			while (!condition())
			{
				Assert.True(DateTime.Now < until, "timed out");
				Thread.Sleep(250);
			}
		}
	}

	[CollectionDefinition("site")]
	public class SiteCollection : ICollectionFixture<Site>
	{
	}

	/// <summary>
	/// One browser session: a cookie jar, page requests and web method calls.
	/// </summary>
	public sealed class Client
	{
		private readonly Site _site;
		public string LastPage;
		private readonly CookieContainer _cookies = new CookieContainer();
		private static readonly JavaScriptSerializer Json = new JavaScriptSerializer();

		public Client(Site site)
		{
			_site = site;
		}

		public string Url(string path)
		{
			return "http://127.0.0.1:" + _site.Port + "/" + path;
		}

		string Send(string path, string contentType, string body, string referer = null)
		{
			var request = (HttpWebRequest)WebRequest.Create(Url(path));
			request.CookieContainer = _cookies;
			request.Timeout = 60000;
			if (referer != null)
				request.Referer = referer;
			if (body != null)
			{
				request.Method = "POST";
				request.ContentType = contentType;
				byte[] bytes = Encoding.UTF8.GetBytes(body);
				using (Stream s = request.GetRequestStream())
					s.Write(bytes, 0, bytes.Length);
			}
			try
			{
				using (var response = (HttpWebResponse)request.GetResponse())
				using (var reader = new StreamReader(response.GetResponseStream()))
					return reader.ReadToEnd();
			}
			catch (WebException e) when (e.Response != null)
			{
				using (var reader = new StreamReader(e.Response.GetResponseStream()))
					return reader.ReadToEnd();
			}
		}

		public string Get(string path)
		{
			return Send(path, null, null);
		}

		/// <summary>
		/// Posts the page's form back with the given fields, as its submit button does.
		/// </summary>
		public string PostBack(string path, string page, Dictionary<string, string> fields, string referer = null)
		{
			// What a browser sends: inputs but buttons, text areas and selected options.
			var form = new Dictionary<string, string>();
			foreach (Match m in Regex.Matches(page, "<input([^>]*)>"))
			{
				string name = Attribute(m.Value, "name"), type = Attribute(m.Value, "type");
				if (name != null && type != "submit" && type != "button")
					form[name] = WebUtility.HtmlDecode(Attribute(m.Value, "value") ?? "");
			}
			foreach (Match m in Regex.Matches(page, "<textarea[^>]*name=\"([^\"]+)\"[^>]*>([^<]*)</textarea>"))
				form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value).TrimStart('\r', '\n');
			foreach (Match m in Regex.Matches(page, "<select name=\"([^\"]+)\".*?</select>", RegexOptions.Singleline))
			{
				Match option = Regex.Match(m.Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
				form[m.Groups[1].Value] = option.Success ? option.Groups[1].Value : Regex.Match(m.Value, "<option value=\"([^\"]*)\"").Groups[1].Value;
			}
			foreach (var field in fields)
				form[field.Key] = field.Value;
			string body = string.Join("&", form.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value)));
			return Send(path, "application/x-www-form-urlencoded", body, referer);
		}

		static string Attribute(string tag, string name)
		{
			Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
			return m.Success ? m.Groups[1].Value : null;
		}

		/// <summary>
		/// Calls a web method as the page's script proxy does; returns "d", or the error object.
		/// </summary>
		public dynamic Call(string method, object args, string service = "VelneTiaWebService.asmx")
		{
			var result = Json.Deserialize<Dictionary<string, object>>(Send(service + "/" + method, "application/json; charset=utf-8", Json.Serialize(args)));
			return result.ContainsKey("d") ? result["d"] : result;
		}

		/// <summary>
		/// Opens the chat window and submits the request form; returns the chat id.
		/// </summary>
		public string StartChat(string name, string subject = "Help me", string referer = "http://shop.example/page")
		{
			string page = Get("VelneTia.aspx");
			string chat = PostBack("VelneTia.aspx", page, new Dictionary<string, string> {
				{ "chatRequestNameTextbox", name }, { "chatRequestEmailTextbox", "visitor@example.com" },
				{ "chatRequestSubjectTextbox", subject }, { "chatRequestButton", "Start Chat" } }, referer);
			LastPage = chat;
			return Regex.Match(chat, "var cid='([^']+)'").Groups[1].Value;
		}

		/// <summary>
		/// The items of an array in an answer.
		/// </summary>
		public static List<dynamic> Items(object array)
		{
			return ((System.Collections.IEnumerable)array).Cast<dynamic>().ToList();
		}

		public dynamic Poll(string cid, bool typing = false)
		{
			return Call("VelneTiaPoll", new { cid, isTyping = typing });
		}

		public dynamic Login(string name)
		{
			return Call("LoginOperator", new { username = name, password = "operator" });
		}

		public dynamic OperatorPoll(params string[] chatIds)
		{
			return Call("OperatorPoll", new { currentOperatorChats = chatIds.Select(c => new { ChatId = c, IsTyping = false }).ToArray() });
		}

		/// <summary>
		/// Joins a pending chat with the operator id that the pending grid's Join link carries.
		/// </summary>
		public dynamic Join(string cid)
		{
			Get("op/VelneTiaOperator.aspx");
			string grid = OperatorPoll()["PendingChats"];
			string oid = Regex.Match(WebUtility.HtmlDecode(grid), "velneTia_JoinChat\\('" + cid + "', '([^']+)'\\)").Groups[1].Value;
			return Call("JoinChat", new { cid, aid = oid });
		}
	}

	/// <summary>
	/// An SMTP server on a loopback port that keeps every message it is sent.
	/// </summary>
	public sealed class MailSink : IDisposable
	{
		private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
		public readonly List<string> Messages = new List<string>();

		public MailSink()
		{
			_listener.Start();
			new Thread(Accept) { IsBackground = true }.Start();
		}

		public int Port
		{
			get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
		}

		void Accept()
		{
			try
			{
				while (true)
				{
					TcpClient client = _listener.AcceptTcpClient();
					new Thread(() => Serve(client)) { IsBackground = true }.Start();
				}
			}
			catch (SocketException)
			{
			}
		}

		void Serve(TcpClient client)
		{
			using (client)
			using (var stream = client.GetStream())
			using (var reader = new StreamReader(stream, Encoding.ASCII))
			using (var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
			{
				writer.WriteLine("220 localhost");
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					string command = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line;
					if (command == "DATA")
					{
						writer.WriteLine("354 go on");
						var message = new StringBuilder();
						while ((line = reader.ReadLine()) != null && line != ".")
							message.AppendLine(line);
						lock (Messages)
							Messages.Add(message.ToString());
						writer.WriteLine("250 ok");
					}
					else if (command == "QUIT")
					{
						writer.WriteLine("221 bye");
						return;
					}
					else
						writer.WriteLine(command == "EHLO" ? "250 localhost" : "250 ok");
				}
			}
		}

		/// <summary>
		/// Waits for a message whose text holds every given piece, and returns it.
		/// </summary>
		public string WaitFor(params string[] pieces)
		{
			string found = null;
			Site.WaitUntil(() =>
			{
				lock (Messages)
					found = Messages.LastOrDefault(m => pieces.All(p => Decode(m).Contains(p)));
				return found != null;
			}, 30);
			return Decode(found);
		}

		/// <summary>
		/// Bodies and attachments come base64 or quoted-printable encoded; both are read back.
		/// </summary>
		static string Decode(string message)
		{
			var text = new StringBuilder(message.Replace("=\r\n", string.Empty));
			foreach (Match m in Regex.Matches(message, "^([A-Za-z0-9+/=]{8,})\r?$", RegexOptions.Multiline))
			{
				try
				{
					text.Append(Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups[1].Value)));
				}
				catch (FormatException)
				{
				}
			}
			return Regex.Replace(text.ToString(), "=([0-9A-F]{2})", h => ((char)Convert.ToInt32(h.Groups[1].Value, 16)).ToString());
		}

		public void Dispose()
		{
			_listener.Stop();
		}
	}
}
