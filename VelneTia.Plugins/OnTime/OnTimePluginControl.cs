/*
 * Base class for the OnTime add forms. It holds the injected Settings, chat and operator name, and
 * helpers that fill the user, project and status lists from the OnTime services. Each list helper
 * binds its data, then resolves a configured default through token substitution and an escaped
 * LIKE search, and selects the first matching row. GetItemIdUrl builds the link markup that the
 * forms embed in single-quoted client script.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using VelneTia.Plugins.OnTimeSDK.User;
using VelneTia.Plugins.OnTimeSDK.Project;
using VelneTia.Plugins.OnTimeSDK.Types;

namespace VelneTia.Plugins.OnTime
{
    public class OnTimePluginControl : UserControl
    {
        /// <summary>
        /// Tokens are matched case-insensitively and replaced in this order, so the operator name
        /// is substituted before the requester name and the subject.
        /// </summary>
        private readonly string[] DefaultValueTokens = new string[] { "[%Operator%]", "[%User%]", "[%Subject%]" };
        public IChatObject ChatObject;
        public string OperatorName;
        public Settings Settings;

        protected string GetItemIdUrl(string itemId, string itemType)
        {
            // With no web URL configured, the bare id is returned and no link is built.
            if (String.IsNullOrEmpty(Settings.OnTimeWebUrl))
                return itemId;
            
            var retVal = itemId;
            switch (itemType)
            {
                case "defect":
                    // The doubled braces come through String.Format as a literal {0} around the
                    // URL inside onclick, while {0} and {1} take the base URL and the item id.
                    retVal = String.Format("<a target=\"_blank\" onclick=\"velneTia_OpenWindow({{0}}{0}Defects/ViewDefect.aspx?defectid={1}{{0}}); return false;\" href=\"{0}Defects/ViewDefect.aspx?defectid={1}\">{1}</a>",
                        Settings.OnTimeWebUrl, itemId);
                    break;
                case "feature":
                    retVal = String.Format("<a target=\"_blank\" onclick=\"velneTia_OpenWindow({{0}}{0}Features/ViewFeature.aspx?featureid={1}{{0}}); return false;\" href=\"{0}Features/ViewFeature.aspx?featureid={1}\">{1}</a>",
                        Settings.OnTimeWebUrl, itemId);
                    break;
                case "task":
                    retVal = String.Format("<a target=\"_blank\" onclick=\"velneTia_OpenWindow({{0}}{0}Tasks/ViewTask.aspx?taskid={1}{{0}}); return false;\" href=\"{0}Tasks/ViewTask.aspx?taskid={1}\">{1}</a>",
                        Settings.OnTimeWebUrl, itemId);
                    break;
                case "incident":
                    retVal = String.Format("<a target=\"_blank\" onclick=\"velneTia_OpenWindow({{0}}{0}Incidents/ViewIncident.aspx?incidentnumber={1}{{0}}); return false;\" href=\"{0}Incidents/ViewIncident.aspx?incidentnumber={1}\">{1}</a>",
                        Settings.OnTimeWebUrl, itemId);
                    break;
            }
            // Single quotes are backslash-escaped because callers place the result inside a
            // JavaScript string delimited by single quotes.
            return retVal.Replace("'", "\\'");
        }

        protected void BindDDL(DataView dv, DropDownList ddl, string nameField, string valueField, string rootItemText, int rootItemValue)
        {
            ddl.Items.Clear();
            ddl.DataSource = dv;
            ddl.DataTextField = nameField;
            ddl.DataValueField = valueField;
            ddl.DataBind();
            // The status and user lists pass " ", which has length 1. That puts a blank option
            // with value "0" at the top, so the result can be "no selection".
            if (rootItemText.Length > 0)
                ddl.Items.Insert(0, new ListItem(rootItemText, rootItemValue.ToString()));
        }

        protected void SelectListItemByValue(ListControl list, string itemValue)
        {
            // The current item is cleared before the match is selected. If no item matches, the
            // list ends up with nothing explicitly selected.
            if (list.SelectedItem != null)
                list.SelectedItem.Selected = false; 
            if (list.Items.FindByValue(itemValue)!= null)
                list.Items.FindByValue(itemValue).Selected = true;
        }

        protected void SelectListItemByValue(ListControl list, int itemValue)
        {
            SelectListItemByValue(list, itemValue.ToString());
        }

        protected string GetDefaultValue(string defaultValue)
        {
            if (String.IsNullOrEmpty(defaultValue))
                return String.Empty;

            var sb = new StringBuilder(defaultValue);

            foreach (var token in DefaultValueTokens)
            {
                // Occurrences are found from the end backward so that each replacement only
                // changes text after the positions still to be visited. For example, in "[%User%]
                // / [%User%]" the match at 11 is replaced before the one at 0.
                for (int i = defaultValue.LastIndexOf(token, StringComparison.OrdinalIgnoreCase); i > -1; i = defaultValue.LastIndexOf(token, i, StringComparison.OrdinalIgnoreCase))
                {
                    sb.Remove(i, token.Length);
                    switch (token)
                    {
                        case "[%Operator%]":
                            sb.Insert(i, OperatorName);
                            break;
                        case "[%User%]":
                            sb.Insert(i, ChatObject.RequestorName);
                            break;
                        case "[%Subject%]":
                            sb.Insert(i, ChatObject.ChatSubject);
                            break;
                    }
                }

                // The next token is searched in the already substituted text, so indexes stay
                // aligned with the builder.
                defaultValue = sb.ToString();
            }

            return defaultValue;
        }

        protected void GetUserNames(DropDownList userList, string defaultValue)
        {
            using (UserHandler uh = new UserHandler(Settings.UserServiceUrl))
            {
                using (DataSet ds = uh.GetAllUsers(Settings.SecurityGuid))
                {
                    ds.Tables[0].Columns.Add("Name", typeof(string));
                    // A computed column joins first and last name with a space; that full name is
                    // both the option text and the text the default is matched against.
                    ds.Tables[0].Columns["Name"].Expression = "FirstName + ' ' + LastName";
                    ds.Tables[0].DefaultView.RowFilter = "IsActive = 1";
                    BindDDL(ds.Tables[0].DefaultView, userList, "Name", "UserId", " ", 0);

                    if (!String.IsNullOrEmpty(defaultValue))
                    {
                        // find matching item in list of names
                        var rows = ds.Tables[0].Select(String.Format("IsActive = 1 AND Name LIKE '%{0}%'", EscapeLikeValue(GetDefaultValue(defaultValue))));
                        if (rows.Length > 0)
                            SelectListItemByValue(userList, (int)rows[0]["UserId"]);
                    }
                    else
                        userList.SelectedIndex = 0;
                }
            }
        }

        protected void GetProjects(HierarchyDropDown projectList, string defaultValue)
        {
            using (ProjectHandler ph = new ProjectHandler(Settings.ProjectServiceUrl))
            {
                using (DataSet ds = ph.GetAllProjects(Settings.SecurityGuid))
                {
                    ds.Tables[0].DefaultView.RowFilter = "IsActive = 1";
                    // The copy holds only active projects, so the tree has no inactive nodes; the
                    // later search still runs against the full table with its own IsActive filter.
                    using (DataTable dt = CopySubTable(ds.Tables[0], "IsActive = 1", string.Empty))
                    {
                        projectList.DataTableSource = dt;
                        // RootProjectId 0 makes the tree start from every project whose ParentId
                        // is 0.
                        projectList.RootProjectId = 0;
                        projectList.ShowRootItem = true;
                        projectList.RootItemText = "All Projects";
                        projectList.DataTextField = "Name";
                        projectList.DataIdField = "ProjectId";
                        projectList.DataParentField = "ParentId";
                        projectList.DataBind();

                        if (!String.IsNullOrEmpty(defaultValue))
                        {
                            // find matching item in list of items
                            var rows = ds.Tables[0].Select(String.Format("IsActive = 1 AND Name LIKE '%{0}%'", EscapeLikeValue(GetDefaultValue(defaultValue))));
                            if (rows.Length > 0)
                                projectList.SelectItemByValue((int)rows[0]["ProjectId"]);
                        }
                        else
                            projectList.SelectedIndex = 0;
                    }
                }
            }
        }

        protected void GetStatusTypes(DropDownList statusList, string defaultValue)
        {
            using (TypeHandler th = new TypeHandler(Settings.TypeServiceUrl))
            {
                using (DataSet ds = th.GetStatusTypes(Settings.SecurityGuid))
                {
                    BindDDL(ds.Tables[0].DefaultView, statusList, "Name", "StatusTypeId", " ", 0);

                    if (!String.IsNullOrEmpty(defaultValue))
                    {
                        // find matching item in list of items
                        var rows = ds.Tables[0].Select(String.Format("Name LIKE '%{0}%'", EscapeLikeValue(GetDefaultValue(defaultValue))));
                        if (rows.Length > 0)
                            SelectListItemByValue(statusList, (int)rows[0]["StatusTypeId"]);
                    }
                    else
                        statusList.SelectedIndex = 0;
                }
            }
        }

        # region Private Methods
        /// <summary>
        /// Builds a new table with the same columns, expressions and primary key, holding only the
        /// rows that pass the filter, in the given sort order.
        /// </summary>
        private static DataTable CopySubTable(DataTable table, string filter, string sort)
        {
            DataTable subTable = new DataTable();
            List<DataColumn> pk = new List<DataColumn>();
            foreach (DataColumn col in table.Columns)
            {
                DataColumn newCol = subTable.Columns.Add(col.ColumnName, col.DataType, col.Expression);
                foreach (DataColumn tablePk in table.PrimaryKey)
                {
                    // Key columns are mapped by identity so that the copy's key points at its own
                    // new columns, not the source's.
                    if (col == tablePk)
                        pk.Add(newCol);
                }
            }
            subTable.PrimaryKey = pk.ToArray();
            // CurrentRows excludes deleted rows and uses current values when filtering.
            using (DataView dv = new DataView(table, filter, sort, DataViewRowState.CurrentRows))
                foreach (DataRowView drvRow in dv)
                    subTable.ImportRow(drvRow.Row);

            return subTable;
        }

        /// <summary>
        /// Escapes text for use inside a quoted LIKE pattern in a DataColumn expression. For
        /// example, "O'Neil 50%" becomes "O''Neil 50[%]".
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            var sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\'':
                        // A doubled quote is how a literal quote is written inside a quoted
                        // expression string.
                        sb.Append("''");
                        break;
                    case '[':
                    case ']':
                    case '%':
                    case '*':
                        // Brackets make wildcard and bracket characters match literally, so user
                        // text cannot widen the search.
                        sb.Append('[').Append(c).Append(']');
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }
        #endregion
    }
}
