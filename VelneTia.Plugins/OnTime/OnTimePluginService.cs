/*
 * Runs script-callable web methods that create customers and customer contacts through a remote
 * customer service and search them, returning search hits as rendered HTML grid markup. Each
 * method opens a CustomerHandler on the URL and security GUID held by the shared static Settings
 * object, so that object has to be built from its XML file and assigned before any call arrives.
 * New customers and contacts copy their project, filter and permission fields from one fixed
 * existing record before the caller's values are applied. Search results pass through
 * CustomerSearchResult, whose property names are what the grid columns bind to and what script
 * callers receive as JSON.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Collections.Generic;
using VelneTia.Plugins;
using VelneTia.Plugins.OnTimeSDK.Customer;

namespace VelneTia.Plugins.OnTime {
   /// <summary>
   /// The ScriptService attribute makes these methods callable from client script, which is how the
   /// search HTML and the JSON-serialized CustomerSearchResult reach the page.
   /// </summary>
   [WebService(Namespace = "http://www.vendor.example/VelneTia/Plugins/OnTime/")]
   [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
   [ScriptService()]
   public class OnTimePluginService : WebService {
      /// <summary>
      /// The singleton Settings object.
      /// </summary>
      public static Settings Settings;

      #region Web Service Methods

      [WebMethod()]
      public bool AddCustomer(string companyName, string url) {
         // The handler is disposed when the block ends, so every service call for this request
         // stays inside it.
         using (var handler = new CustomerHandler(Settings.CustomerServiceUrl)) {
            // copy existing customer settings
            var customer = new Customer();
            // Loads the record with the fixed id -201 as a template. Its project and filter ids
            // are copied so the new company starts with the same views.
            var current = handler.GetCustomerByCustomerId(Settings.SecurityGuid, -201);
            // When no template record comes back, the new customer is sent with only the company
            // name and URL set.
            if (current != null) {
               customer.DefectAddEditProjectId = current.DefectAddEditProjectId;
               customer.DefectViewFilterId = current.DefectViewFilterId;
               customer.DefectViewProjectId = current.DefectViewProjectId;
               customer.FeatureAddEditProjectId = current.FeatureAddEditProjectId;
               customer.FeatureViewFilterId = current.FeatureViewFilterId;
               customer.FeatureViewProjectId = current.FeatureViewProjectId;
               customer.IncidentAddEditProjectId = current.IncidentAddEditProjectId;
               customer.IncidentViewFilterId = current.IncidentViewFilterId;
               customer.IncidentViewProjectId = current.IncidentViewProjectId;
               customer.WikiPageViewProjectId = current.WikiPageViewProjectId;
               customer.WikiPageAddEditProjectId = current.WikiPageAddEditProjectId;
            }

            // add company
            customer.CompanyName = companyName;
            customer.CompanyURL = url;
            // The service's return value is discarded. The method reports true whenever this call
            // does not throw.
            handler.AddCustomer(Settings.SecurityGuid, customer);
         }
         return true;
      }

      [WebMethod()]
      public CustomerSearchResult AddCustomerContact(string firstName, string lastName, string email, int customerId, string companyName) {
         // Works like AddCustomer, but for a contact: template permissions are copied first, then
         // the caller's values, and the new id is returned to the caller.
         using (var handler = new CustomerHandler(Settings.CustomerServiceUrl)) {
            // copy existing contact settings
            var contact = new CustomerContact();
            // Uses the contact with the fixed id -201 as a template for every permission flag and
            // the page size.
            var current = handler.GetCustomerContactByCustomerContactId(Settings.SecurityGuid, -201);
            if (current != null) {
               contact.AllowDefectAddAttachmentOwn = current.AllowDefectAddAttachmentOwn;
               contact.AllowDefectAddAttachmentPublic = current.AllowDefectAddAttachmentPublic;
               contact.AllowDefectAdd = current.AllowDefectAdd;
               contact.AllowDefectEditOwn = current.AllowDefectEditOwn;
               contact.AllowDefectEditPublic = current.AllowDefectEditPublic;
               contact.AllowDefectViewAttachmentOwn = current.AllowDefectViewAttachmentOwn;
               contact.AllowDefectViewAttachmentPublic = current.AllowDefectViewAttachmentPublic;
               contact.AllowDefectViewPublic = current.AllowDefectViewPublic;
               contact.AllowDefectViewOwn = current.AllowDefectViewOwn;
               contact.IncludeCompanyDefects = current.IncludeCompanyDefects;
               contact.AllowFeatureAddAttachmentOwn = current.AllowFeatureAddAttachmentOwn;
               contact.AllowFeatureAddAttachmentPublic = current.AllowFeatureAddAttachmentPublic;
               contact.AllowFeatureAdd = current.AllowFeatureAdd;
               contact.AllowFeatureEditOwn = current.AllowFeatureEditOwn;
               contact.AllowFeatureEditPublic = current.AllowFeatureEditPublic;
               contact.AllowFeatureViewAttachmentOwn = current.AllowFeatureViewAttachmentOwn;
               contact.AllowFeatureViewAttachmentPublic = current.AllowFeatureViewAttachmentPublic;
               contact.AllowFeatureViewPublic = current.AllowFeatureViewPublic;
               contact.AllowFeatureViewOwn = current.AllowFeatureViewOwn;
               contact.IncludeCompanyFeatures = current.IncludeCompanyFeatures;
               contact.AllowIncidentAddAttachmentOwn = current.AllowIncidentAddAttachmentOwn;
               contact.AllowIncidentAddAttachmentPublic = current.AllowIncidentAddAttachmentPublic;
               contact.AllowIncidentAdd = current.AllowIncidentAdd;
               contact.AllowIncidentEditOwn = current.AllowIncidentEditOwn;
               contact.AllowIncidentEditPublic = current.AllowIncidentEditPublic;
               contact.AllowIncidentViewAttachmentOwn = current.AllowIncidentViewAttachmentOwn;
               contact.AllowIncidentViewAttachmentPublic = current.AllowIncidentViewAttachmentPublic;
               contact.AllowIncidentViewPublic = current.AllowIncidentViewPublic;
               contact.AllowIncidentViewOwn = current.AllowIncidentViewOwn;
               contact.IncludeCompanyIncidents = current.IncludeCompanyIncidents;
               // A fresh settings object is created here so the copied page size does not share
               // the template's instance.
               contact.Settings = new CustomerContactSettings();
               contact.Settings.PageSize = current.Settings.PageSize;
               contact.AllowAddPublicWikiPages = current.AllowAddPublicWikiPages;
               contact.AllowEditPublicWikiPages = current.AllowEditPublicWikiPages;
               contact.AllowViewPublicWikiPages = current.AllowViewPublicWikiPages;
               contact.AllowAddWikiAttachments = current.AllowAddWikiAttachments;
            }

            // add user
            contact.FirstName = firstName;
            contact.LastName = lastName;
            contact.Email = email;
            contact.CustomerId = customerId;
            // Stores the id the service assigns, so the returned result can be selected by the
            // client immediately.
            contact.CustomerContactId = handler.AddCustomerContact(Settings.SecurityGuid, contact);

            // The company name is taken from the caller rather than looked up, so the display name
            // shows whatever name the client passed.
            return new CustomerSearchResult(contact.CustomerContactId, companyName, firstName, lastName, email);
         }
      }

      /// <summary>
      /// Returns HTML, not data. Customers are read from the first table of the search DataSet and
      /// rendered into a grid whose Select links call a client-side script function.
      /// </summary>
      [WebMethod()]
      public string SearchCustomers(string searchTerm) {
         var results = new List<CustomerSearchResult>();
         using (CustomerHandler handler = new CustomerHandler(Settings.CustomerServiceUrl)) {
            using (DataSet ds = handler.SearchCustomers(Settings.SecurityGuid, searchTerm)) {
               // An empty search term includes every row. Otherwise only rows flagged
               // CustomerIsMatch are kept. The customer id goes into the ContactId slot and the
               // name parts stay empty, so the display name becomes just "(Company)".
               foreach (DataRow row in ds.Tables[0].Rows)
                  if (string.IsNullOrEmpty(searchTerm) || (bool)row["CustomerIsMatch"])
                     results.Add(new CustomerSearchResult((int)row["CustomerId"], row["CompanyName"].ToString(), string.Empty, string.Empty,
                                                          string.Empty));
            }
         }

         using (GridView grid = CreateGridView("customersSearchGridView", "No customers match your search.")) {
            // The DataField must match a CustomerSearchResult property name exactly. Renaming that
            // property would break the binding at DataBind.
            grid.Columns.Add(CreateBoundField("CustomerName", "Company"));

            // Because the button is a link, each data cell holds a single LinkButton, which the
            // RowDataBound handler below relies on.
            ButtonField linkButton = new ButtonField();
            linkButton.ButtonType = ButtonType.Link;
            linkButton.Text = "Select";
            linkButton.CommandName = "Select";
            linkButton.HeaderText = string.Empty;
            linkButton.ControlStyle.CssClass = "OnTimePlugin_Grid_Link";
            grid.Columns.Add(linkButton);

            grid.RowDataBound += (object sender, GridViewRowEventArgs e) => {
               if (e.Row.RowType != DataControlRowType.DataRow) return;

               // add onClick event to link button cell
               LinkButton link = (LinkButton)e.Row.Cells[grid.Columns.Count - 1].Controls[0];
               CustomerSearchResult result = (CustomerSearchResult)e.Row.DataItem;
               // The link is the last column, hence Count - 1. The company name is
               // JavaScript-encoded so quotes in it cannot end the string literal. Returning false
               // stops the postback.
               link.OnClientClick = string.Format("selectCustomerSearchResult('{0}', '{1}'); return false;",
                                                  result.ContactId, HttpUtility.JavaScriptStringEncode(result.CustomerName));
            };

            grid.DataSource = results;
            grid.DataBind();
            // The grid is rendered straight to a string here, so it never joins a page's control
            // tree.
            return RenderWebControl(grid);
         }
      }

      /// <summary>
      /// Same flow as SearchCustomers, but over the contact table (index 1). Each contact row
      /// reaches its company through the first relation in the DataSet.
      /// </summary>
      [WebMethod()]
      public string SearchCustomerContacts(string searchTerm) {
         var results = new List<CustomerSearchResult>();
         using (CustomerHandler handler = new CustomerHandler(Settings.CustomerServiceUrl)) {
            using (DataSet ds = handler.SearchCustomers(Settings.SecurityGuid, searchTerm)) {
               // An empty term keeps every contact. Otherwise only rows flagged ContactIsMatch are
               // kept. The parent row supplies the company name used in the display name.
               foreach (DataRow row in ds.Tables[1].Rows)
                  if (string.IsNullOrEmpty(searchTerm) || (bool)row["ContactIsMatch"])
                     results.Add(new CustomerSearchResult((int)row["CustomerContactId"],
                                                          row.GetParentRow(ds.Relations[0])["CompanyName"].ToString(),
                                                          row["FirstName"].ToString(), row["LastName"].ToString(), row["Email"].ToString()));
            }
         }

         // Three bound columns plus the link column. The handler below still finds the link by
         // taking the last column index.
         using (GridView grid = CreateGridView("customerContactsSearchGridView", "No customers match your search.")) {
            grid.Columns.Add(CreateBoundField("CustomerName", "Company"));
            grid.Columns.Add(CreateBoundField("ContactFirstName", "First"));
            grid.Columns.Add(CreateBoundField("ContactLastName", "Last"));

            ButtonField linkButton = new ButtonField();
            linkButton.ButtonType = ButtonType.Link;
            linkButton.Text = "Select";
            linkButton.CommandName = "Select";
            linkButton.HeaderText = string.Empty;
            linkButton.ControlStyle.CssClass = "OnTimePlugin_Grid_Link";
            grid.Columns.Add(linkButton);

            grid.RowDataBound += (object sender, GridViewRowEventArgs e) => {
               if (e.Row.RowType != DataControlRowType.DataRow) return;

               // add onClick event to link button cell
               LinkButton link = (LinkButton)e.Row.Cells[grid.Columns.Count - 1].Controls[0];
               CustomerSearchResult result = (CustomerSearchResult)e.Row.DataItem;
               // Passes the contact id and the combined display name, for example "Ann Lee
               // (Acme)", to the client selection function.
               link.OnClientClick = string.Format("selectCustomerContactSearchResult('{0}', '{1}'); return false;",
                                                  result.ContactId, HttpUtility.JavaScriptStringEncode(result.ContactDisplayName));
            };

            grid.DataSource = results;
            grid.DataBind();
            return RenderWebControl(grid);
         }
      }

      #endregion
      #region Private Methods

      /// <summary>
      /// Builds an empty, styled grid shared by both searches. Columns are added by the caller
      /// because AutoGenerateColumns is off.
      /// </summary>
      private static GridView CreateGridView(string id, string emptyText) {
         GridView grid = new GridView();
         grid.ID = id;
         grid.AlternatingRowStyle.CssClass = "OnTimePlugin_Grid_AltRow";
         grid.RowStyle.CssClass = "OnTimePlugin_Grid_Row";
         grid.CssClass = "OnTimePlugin_Grid";
         grid.HeaderStyle.CssClass = "OnTimePlugin_Grid_HeaderRow";
         // Shown in place of the table when the bound list has no items.
         grid.EmptyDataText = emptyText;
         grid.AutoGenerateColumns = false;
         grid.PageSize = 200; // show 200 search results max
         grid.AllowPaging = false;
         grid.AllowSorting = false;
         grid.EnableViewState = false; // not needed as we are just binding once
         grid.ShowFooter = false;
         return grid;
      }

      /// <summary>
      /// Overload with no format string, so the column shows the raw value.
      /// </summary>
      private static BoundField CreateBoundField(string dataField, string headerText) {
         return CreateBoundField(dataField, headerText, null);
      }

      private static BoundField CreateBoundField(string dataField, string headerText, string formatString) {
         BoundField column = new BoundField();
         // A null or empty format string leaves DataFormatString at its default.
         column.DataField = dataField;
         column.HeaderText = headerText;
         if (!string.IsNullOrEmpty(formatString))
            column.DataFormatString = formatString;
         return column;
      }

      /// <summary>
      /// Renders a control to HTML by writing into a StringBuilder through a StringWriter and
      /// HtmlTextWriter. The builder keeps its text after the writers are disposed.
      /// </summary>
      private static string RenderWebControl(WebControl control) {
         StringBuilder webControlString = new StringBuilder();
         using (StringWriter writer = new StringWriter(webControlString)) {
            using (HtmlTextWriter htmlWriter = new HtmlTextWriter(writer)) {
               control.RenderControl(htmlWriter);
            }
         }
         return webControlString.ToString();
      }

      #endregion
   }

   /// <summary>
   /// Carries one search hit or one newly added contact to the client and to the grid binding.
   /// </summary>
   [Serializable]
   public sealed class CustomerSearchResult {
      /////////////////////////////////////////////////
      //
      // these members are public properties so they will be serialized into JSON for UI display
      // and the search grids can bind to them
      //

      public int ContactId { get; set; }

      public string CustomerName { get; set; }
      public string ContactFirstName { get; set; }
      public string ContactLastName { get; set; }
      public string ContactEmailAddress { get; set; }
      /// <summary>
      /// Computed once in the constructor and not recomputed when the other properties are set
      /// later. It is also empty after the parameterless constructor.
      /// </summary>
      public string ContactDisplayName { get; set; }

      #region Constructors

      /// <summary>
      /// The parameterless constructor is kept so serializers can create the object.
      /// </summary>
      public CustomerSearchResult() { }

      public CustomerSearchResult(int contactId, string customerName, string contactFirstName, string contactLastName,
                                  string contactEmailAddress) {
         ContactId = contactId;
         CustomerName = customerName;
         ContactFirstName = contactFirstName;
         ContactLastName = contactLastName;
         ContactEmailAddress = contactEmailAddress;

         // Must run after the assignments above, since it reads those properties.
         ContactDisplayName = GetCustomerName();
      }

      #endregion
      #region Private Methods

      /// <summary>
      /// Joins the non-empty first and last names and appends the company in parentheses. For
      /// example, "Ann", "Lee", "Acme" gives "Ann Lee (Acme)", and "", "", "Acme" gives "(Acme)".
      /// </summary>
      private string GetCustomerName() {
         StringBuilder name = new StringBuilder();
         if (!string.IsNullOrEmpty(ContactFirstName)) {
            name.Append(ContactFirstName);
            name.Append(" ");
         }

         if (!string.IsNullOrEmpty(ContactLastName)) {
            name.Append(ContactLastName);
            name.Append(" ");
         }

         if (!string.IsNullOrEmpty(CustomerName))
            name.AppendFormat("({0})", CustomerName);

         // Trim removes the trailing space left when there is no company, so "Ann", "Lee", ""
         // gives "Ann Lee".
         return name.ToString().Trim();
      }

      #endregion
   }

   /// <summary>
   /// Holds values read once from an XML config file: the service base URL, security GUID, web URL,
   /// HTML-field flag, and per-item-type default values. The service URLs are derived from the base
   /// URL.
   /// </summary>
   public sealed class Settings {
      #region Members

      /// <summary>
      /// Sent with every customer service call made by the web service.
      /// </summary>
      public Guid SecurityGuid;

      /// <summary>
      /// Given a trailing slash when read, so the service URL properties can append a file name
      /// directly.
      /// </summary>
      public string SDKUrl = string.Empty;

      /// <summary>
      /// Url to OnTime's primary ASPX web application (e.g. http://localhost/OnTimeService/).
      /// </summary>
      public string OnTimeWebUrl = string.Empty;

      /// <summary>
      /// Do we detail fields in inline customer pages use HTML input fields or text areas?
      /// </summary>
      public bool HtmlDetailFields = true;

      /// <summary>
      /// The dictionaries below store custom setting name/values pairs as strings.  
      /// They are used when creating new defects, features, tasks, and incidents so the new items can
      /// have the expected default value for custom settings.
      /// </summary>
      public Dictionary<string, string> DefectDefaultValues = new Dictionary<string, string>(4),
                                        FeatureDefaultValues = new Dictionary<string, string>(4),
                                        TaskDefaultValues = new Dictionary<string, string>(4),
                                        IncidentDefaultValues = new Dictionary<string, string>(4);

      #endregion
      #region Constructors

      /// <summary>
      /// Streams the XML and treats "add" elements either as settings or, once a DefaultValues node
      /// has been seen, as default values. A missing file throws from the FileStream constructor.
      /// </summary>
      public Settings(string configPath) {
         using (FileStream fs = new FileStream(configPath, FileMode.Open, FileAccess.Read))
         using (System.Xml.XmlReader xml = System.Xml.XmlReader.Create(fs)) {
            // read until the end of file to get the settings and default values
            string defaultValueType = string.Empty;
            bool defaultValues = false;
            // Read visits every node, including end tags and whitespace, so the checks below
            // filter by name and node type.
            while (xml.Read()) {
               if (xml.Name.Equals("settings", StringComparison.OrdinalIgnoreCase) ||
                  xml.Name.Equals("OnTimePlugin", StringComparison.OrdinalIgnoreCase))
                  continue; // ignore settings and OnTimePlugin nodes
               if (string.IsNullOrEmpty(xml.Name))
                  continue; // ignore the node when there is no name (white space or /settings tag)

               // This matches both the opening and closing tags and never resets the flag. Once
               // set, every later add element counts as a default value.
               if (xml.Name.Equals("DefaultValues", StringComparison.OrdinalIgnoreCase)) {
                  defaultValues = true;
                  continue;
               }

               // The NodeType check keeps an add element from being handled twice if it appears
               // with a separate end tag.
               if (xml.Name.Equals("add", StringComparison.OrdinalIgnoreCase) && xml.NodeType == System.Xml.XmlNodeType.Element) {
                  // this is either a normal setting or a default value
                  if (defaultValues) PopulateDefaultValues(xml.GetAttribute("key"), xml.GetAttribute("value"), defaultValueType);
                  else PopulateSetting(xml.GetAttribute("key"), xml.GetAttribute("value"));
               } else if (defaultValues && xml.IsStartElement())
                  // this must be one of the item type entries
                  defaultValueType = xml.Name.ToLower();
            }
         }
      }

      #endregion
      #region Private Methods

      /// <summary>
      /// Keys are compared case-insensitively, and unknown keys are ignored.
      /// </summary>
      private void PopulateSetting(string name, string value) {
         switch (name.ToLower()) {
            case "sdkurl":
               SDKUrl = value;
               // The slash is added even to an empty value, so an empty SDK URL becomes "/".
               if (!SDKUrl.EndsWith("/")) SDKUrl += "/"; // make sure we have a trailing slash
               break;
            case "securityguid":
               // Throws if the value is not valid GUID text, which aborts the whole Settings
               // construction.
               SecurityGuid = new Guid(value);
               break;
            case "ontimeweburl":
               OnTimeWebUrl = value;
               // Unlike SDKUrl, an empty value stays empty here and gets no slash.
               if (!string.IsNullOrEmpty(OnTimeWebUrl) && !OnTimeWebUrl.EndsWith("/")) OnTimeWebUrl += "/";
               break;
            case "htmldetailfields":
               // TryParse sets the field to false on failure, so it is reset to true. Only "true"
               // or "false", in any case, are accepted.
               if (!bool.TryParse(value, out HtmlDetailFields)) HtmlDetailFields = true;
               break;
         }
      }

      /// <summary>
      /// Adds the pair to the dictionary for the current item type. An unknown or empty type drops
      /// the pair.
      /// </summary>
      private void PopulateDefaultValues(string name, string value, string itemType) {
         switch (itemType) {
            case "defect":
               // Dictionary.Add throws on a duplicate key, so the same key twice under one item
               // type fails construction.
               DefectDefaultValues.Add(name, value);
               break;
            case "feature":
               FeatureDefaultValues.Add(name, value);
               break;
            case "task":
               TaskDefaultValues.Add(name, value);
               break;
            case "incident":
               IncidentDefaultValues.Add(name, value);
               break;
         }
      }

      #endregion
      #region Properties

      /// <summary>
      /// Full url to the defect service (e.g. "http://localhost/OnTimeService/defectservice.asmx").
      /// </summary>
      public string DefectServiceUrl {
         // Plain concatenation. A base of "svc/" gives "svc/defectservice.asmx", which relies on
         // the trailing slash added when SDKUrl is read.
         get { return SDKUrl + "defectservice.asmx"; }
      }

      /// <summary>
      /// Full url to the feature service (e.g. "http://localhost/OnDemandService/featureservice.asmx").
      /// </summary>
      public string FeatureServiceUrl {
         get { return SDKUrl + "featureservice.asmx"; }
      }

      /// <summary>
      /// Full url to the task service (e.g. "http://localhost/OnDemandService/taskservice.asmx").
      /// </summary>
      public string TaskServiceUrl {
         get { return SDKUrl + "taskservice.asmx"; }
      }

      /// <summary>
      /// Full url to the incident service (e.g. "http://localhost/OnTimeService/incidentservice.asmx").
      /// </summary>
      public string IncidentServiceUrl {
         get { return SDKUrl + "incidentservice.asmx"; }
      }

      /// <summary>
      /// Full url to the project service (e.g. "http://localhost/OnTimeService/projectservice.asmx").
      /// </summary>
      public string ProjectServiceUrl {
         get { return SDKUrl + "projectservice.asmx"; }
      }

      /// <summary>
      /// Full url to the customer service (e.g. "http://localhost/OnTimeService/customerservice.asmx").
      /// </summary>
      public string CustomerServiceUrl {
         get { return SDKUrl + "customerservice.asmx"; }
      }

      /// <summary>
      /// Built the same way as the other service URLs, from SDKUrl plus a fixed file name.
      /// </summary>
      public string UserServiceUrl {
         get { return SDKUrl + "userservice.asmx"; }
      }

      public string TypeServiceUrl {
         get { return SDKUrl + "typeservice.asmx"; }
      }

      #endregion
   }
}
