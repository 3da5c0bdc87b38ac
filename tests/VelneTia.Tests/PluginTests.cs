/*
 * Tests the OnTime plugin through the shared site and unit-tests its rules in isolation.
 * JoinedChat sets up a chat joined by a logged-in operator with one visitor line. Each plugin
 * action page is then fetched through controlhandler.aspx, and Save posts it back through
 * Client.PostBack. The page-level tests log the operator out in finally, as the licence allows
 * only one. PluginRuleTests needs no site: it reaches protected and private members through a
 * subclass and reflection, and runs the plugin loader on a temporary folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using VelneTia.DataLayer;
using VelneTia.Plugins.OnTime;
using Xunit;

namespace VelneTia.Tests
{
	[Collection("site")]
	public class PluginTests
	{
		private readonly Site _site;

		public PluginTests(Site site)
		{
			_site = site;
		}

		/// <summary>
		/// A visitor's chat joined by Olga, who is also a user in the OnTime stand-in's data.
		/// </summary>
		Client JoinedChat(out string cid)
		{
			// The caller owns the returned operator session and must log it out.
			var visitor = new Client(_site);
			cid = visitor.StartChat("Vera", "Broken checkout");
			var op = new Client(_site);
			Assert.True(op.Login("Olga")["Success"]);
			op.Join(cid);
			visitor.Call("VelneTia_Chat", new { cid, oid = "", chatText = "The pay button does nothing" });
			return op;
		}

		static string Save(Client op, string url, string page, Dictionary<string, string> fields)
		{
			// The save button's form name gives the control prefix; for a name like a$b$btnSave
			// the prefix is a$b$, and each field key is put after it. If no save button is found,
			// the prefix is just "$".
			string prefix = Regex.Match(page, "name=\"([^\"]+)\\$btnSave\"").Groups[1].Value + "$";
			var form = new Dictionary<string, string> { { prefix + "btnSave", "Save" } };
			foreach (var field in fields)
				form[prefix + field.Key] = field.Value;
			// PostBack fills in every other input from the page, so only changed fields need to be
			// given.
			return WebUtility.HtmlDecode(op.PostBack(url, page, form));
		}

		[Fact]
		public void ConsoleShowsThePluginMenu()
		{
			var op = new Client(_site);
			Assert.True(op.Login("Menu")["Success"]);
			try
			{
				string console = WebUtility.HtmlDecode(op.Get("op/VelneTiaOperator.aspx"));
				Assert.Contains("var usePlugins = true;", console);
				foreach (string action in new[] { "AddDefect", "AddFeature", "AddTask", "AddIncident" })
					Assert.Contains("velneTia_PluginMenu_ItemClick('OnTime', '" + action + "');", console);
				// Read without decoding, the Add Incident item shows its &nbsp; indent as written
				// in the page.
				Assert.Contains("&nbsp;&nbsp;&nbsp;&nbsp;Add Incident", op.Get("op/VelneTiaOperator.aspx"));
			}
			finally
			{
				op.Call("LogoutOperator", new { });
			}
		}

		[Theory]
		[InlineData("AddDefect", "Defect from chat with Vera: Broken checkout", "Checkout", "Defects/ViewDefect.aspx?defectid=")]
		[InlineData("AddFeature", "Feature request from Vera: Broken checkout", "Web Shop", "Features/ViewFeature.aspx?featureid=")]
		[InlineData("AddTask", "Follow up with Vera", "Mobile App", "Tasks/ViewTask.aspx?taskid=")]
		public void ActionOpensWithItsDefaultsAndSavesTheItem(string action, string name, string project, string link)
		{
			string cid;
			Client op = JoinedChat(out cid);
			try
			{
				string url = "op/controlhandler.aspx?c=" + cid + "&p=OnTime&a=" + action;
				string page = op.Get(url);
				string text = WebUtility.HtmlDecode(page);
				// Each action prefills its name from a default template with the visitor's name
				// and subject, and also prefills the chat text.
				Assert.Contains("value=\"" + name + "\"", text);
				Assert.Contains("Vera - The pay button does nothing", text);
				// The joined operator is preselected as the user with value 1.
				Assert.Contains("<option selected=\"selected\" value=\"1\">Olga Smith</option>", text);
				// The project option may be indented by non-breaking spaces when it is a child
				// project.
				Assert.Matches("<option selected=\"selected\" value=\"\\d\">(\u00a0)*" + project + "</option>", text);
				Assert.Contains("plugins/OnTime/OnTime.css", text);

				// Saving the untouched defaults is enough to create the item, which comes back as
				// a link ending in its numeric id.
				string saved = Save(op, url, page, new Dictionary<string, string>());
				Assert.Contains("added successfully!", saved);
				Assert.Matches(Regex.Escape(link) + "\\d+\">\\d+</a>", saved);
			}
			finally
			{
				op.Call("LogoutOperator", new { });
			}
		}

		[Fact]
		public void IncidentIsSavedForAContactFoundOrAdded()
		{
			string cid;
			Client op = JoinedChat(out cid);
			try
			{
				string url = "op/controlhandler.aspx?c=" + cid + "&p=OnTime&a=AddIncident";
				string page = op.Get(url);
				Assert.Contains("OnTimePluginService.asmx", page);
				string anonymous = new Client(_site).Get(url);
				// Without a login the page renders its container but no save button.
				Assert.Contains("controlContainer", anonymous);
				Assert.DoesNotContain("btnSave", anonymous);
				const string service = "plugins/OnTime/OnTimePluginService.asmx";

				Assert.True(op.Call("AddCustomer", new { companyName = "Acme 50% Ltd", url = "http://acme.example" }, service));
				// A lower-case search containing % still finds the company, so the search ignores
				// case and treats % as a literal character.
				string customers = WebUtility.HtmlDecode(op.Call("SearchCustomers", new { searchTerm = "acme 50%" }, service));
				string customerId = Regex.Match(customers, "selectCustomerSearchResult\\('(\\d+)', 'Acme 50% Ltd'\\)").Groups[1].Value;
				Assert.NotEmpty(customerId);

				// The apostrophe in the last name must survive both the save and the display name,
				// which takes the form first, last and then the company in brackets.
				dynamic contact = op.Call("AddCustomerContact", new { firstName = "Wile", lastName = "O'Coyote", email = "wile@acme.example", customerId = int.Parse(customerId), companyName = "Acme 50% Ltd" }, service);
				Assert.Equal("Wile O'Coyote (Acme 50% Ltd)", contact["ContactDisplayName"]);
				string contacts = WebUtility.HtmlDecode(op.Call("SearchCustomerContacts", new { searchTerm = "coyote" }, service));
				Assert.Contains("selectCustomerContactSearchResult('" + contact["ContactId"] + "'", contacts);
				Assert.Contains("No customers match your search.", op.Call("SearchCustomerContacts", new { searchTerm = "nobody" }, service));

				// Saving with no contact chosen only raises an alert.
				Assert.Contains("alert('Please select a contact.');", Save(op, url, page, new Dictionary<string, string>()));
				// Setting the hidden contact id, as picking a search result would, lets the
				// incident save and return a number in the form INC- plus four digits.
				string saved = Save(op, url, page, new Dictionary<string, string> { { "hidCustomerContactId", contact["ContactId"].ToString() } });
				Assert.Matches("incidentnumber=INC-\\d{4}\">INC-\\d{4}</a>", saved);
				Assert.Contains("Incident added successfully!", saved);
			}
			finally
			{
				op.Call("LogoutOperator", new { });
			}
		}

		[Fact]
		public void ProjectsAreListedAsATreeOfActiveProjects()
		{
			string cid;
			Client op = JoinedChat(out cid);
			try
			{
				string page = WebUtility.HtmlDecode(op.Get("op/controlhandler.aspx?c=" + cid + "&p=OnTime&a=AddTask"));
				string projects = Regex.Match(page, "<select name=\"[^\"]+ddlProjects\".*?</select>", RegexOptions.Singleline).Value;
				var names = new List<string>();
				foreach (Match m in Regex.Matches(projects, ">([^<]+)</option>"))
					names.Add(m.Groups[1].Value.Replace('\u00a0', '.'));
				Assert.Equal(new[] { "All Projects", "Web Shop", "...Checkout", "...Catalogue", "Mobile App" }, names);
			}
			finally
			{
				op.Call("LogoutOperator", new { });
			}
		}
	}

	public class PluginRuleTests
	{
		/// <summary>
		/// The subclass exists only to expose the protected GetDefaultValue.
		/// </summary>
		sealed class Control : OnTimePluginControl
		{
			public string Expand(string value)
			{
				return GetDefaultValue(value);
			}
		}

		[Fact]
		public void DefaultValueTokensIgnoreCaseAndRepeat()
		{
			var control = new Control { OperatorName = "Olga", ChatObject = new Chat("Ann", "", "Help", "s", null, null) };
			// Tokens in [%name%] form match regardless of case, and a token used twice is replaced
			// both times.
			Assert.Equal("Ann asks Olga: Help (Ann)", control.Expand("[%user%] asks [%OPERATOR%]: [%Subject%] ([%User%])"));
			// A null template yields an empty string, not null.
			Assert.Equal(string.Empty, control.Expand(null));
		}

		[Fact]
		public void LikeValuesMatchLiterally()
		{
			// EscapeLikeValue is private static, so reflection reaches it; if it were renamed,
			// escape would be null and Invoke would throw.
			MethodInfo escape = typeof(OnTimePluginControl).GetMethod("EscapeLikeValue", BindingFlags.NonPublic | BindingFlags.Static);
			DataTable table = new DataTable();
			table.Columns.Add("Name", typeof(string));
			foreach (string name in new[] { "50% off", "500 off", "O'Brien [x]", "O'Brien x" })
				table.Rows.Add(name);
			// Each value is escaped and placed in a DataTable LIKE filter between % wildcards, so
			// a correct escape matches only rows that contain the value literally.
			Func<string, int> count = value => table.Select(string.Format("Name LIKE '%{0}%'", escape.Invoke(null, new object[] { value }))).Length;
			// Unescaped, % would also match 500 off; escaped, only 50% off matches.
			Assert.Equal(1, count("50%"));
			Assert.Equal(1, count("O'Brien [x]"));
			// The apostrophe has to be escaped for the filter to parse at all; the plain prefix
			// then matches both O'Brien rows.
			Assert.Equal(2, count("O'Brien"));
		}

		[Fact]
		public void LoaderKeepsOnlyPluginsThatConfigure()
		{
			string dir = Path.Combine(Path.GetTempPath(), "velnetia-plugins-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(dir, "OnTime"));
			File.Copy(typeof(OnTimePlugin).Assembly.Location, Path.Combine(dir, "OnTime", "VelneTia.Plugins.OnTime.dll"));
			// A file with a .dll name that is not an assembly sits at the top level, and building
			// the loader must not throw on it.
			File.WriteAllText(Path.Combine(dir, "notes.dll"), "not an assembly");

			// Without a site to read its config from, the OnTime plugin does not configure.
			var loader = new PluginLoader(dir);
			Assert.Empty(loader.PluginList);
			Assert.Null(loader.GetPlugin("OnTime"));
		}
	}
}
