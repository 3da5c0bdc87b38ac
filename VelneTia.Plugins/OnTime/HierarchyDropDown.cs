/*
 * Drop-down that builds an indented tree of options from a flat DataTable of rows linked by a
 * parent-id column. DataBind is replaced by a filter over the table: top-level rows, or one chosen
 * root row, are followed depth-first by their descendants. Each level adds three non-breaking
 * spaces of indent. RenderContents writes the option tags itself so that the indent reaches the
 * browser.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace VelneTia.Plugins.OnTime
{
    /// <summary>
    /// This control is used to allow for hierarchical display of projects.
    /// </summary>
    [ToolboxData("<{0}:HierarchyDropDown runat=server></{0}:HierarchyDropDown>")]
    public sealed class HierarchyDropDown : DralelorDropDownList
    {
        private DataTable _dataTableSource;
        private string _dataTextField;
        private string _dataParentField;
        private string _dataIdField;
        private bool _showRootItem;
        private string _rootItemText;
        private int _rootProjectId;

        public DataTable DataTableSource
        {
            get { return _dataTableSource; }
            set { _dataTableSource = value; }
        }

        /// <summary>
        /// The text field is kept in this class's own field. Only RefreshHierarchyDropDown reads
        /// it; the base list's binding never does.
        /// </summary>
        public override string DataTextField
        {
            get { return _dataTextField; }
            set { _dataTextField = value; }
        }

        public string DataParentField
        {
            get { return _dataParentField; }
            set { _dataParentField = value; }
        }

        public string DataIdField
        {
            get { return _dataIdField; }
            set { _dataIdField = value; }
        }

        public string RootItemText
        {
            get { return _rootItemText; }
            set { _rootItemText = value; }
        }

        public bool ShowRootItem
        {
            get { return _showRootItem; }
            set { _showRootItem = value; }
        }

        public int RootProjectId
        {
            get { return _rootProjectId; }
            set { _rootProjectId = value; }
        }

        /// <summary>
        /// The base DataBind is not called, so DataSource and DataValueField play no part; items
        /// come only from DataTableSource.
        /// </summary>
        public override void DataBind()
        {
            RefreshHierarchyDropDown();
        }

        public void SelectItemByValue(int itemValue)
        {
            foreach (ListItem item in Items)
            {
                // Every item value must parse as an integer. The first match wins and the loop
                // stops there.
                if (int.Parse(item.Value) == itemValue)
                {
                    SelectedIndex = Items.IndexOf(item);
                    break;
                }
            }
        }

        public int GetSelectedItemValue()
        {
            ListItem li = SelectedItem;
            // No selection and the "All Projects" root item both yield 0.
            return li == null ? 0 : Convert.ToInt32(li.Value);
        }

        #region Private Functions

        private void RefreshHierarchyDropDown()
        {
            Items.Clear();

            if (ShowRootItem)
            {
                ListItem rootItem = new ListItem();
                rootItem.Text = RootItemText;
                // The root item's value is "0", the same value top-level rows use for their parent
                // id.
                rootItem.Value = 0.ToString();
                Items.Add(rootItem);
            }

            if (DataTableSource != null)
            {
                string rowFilter = string.Empty;
                if (DataParentField != null && DataParentField.Length > 0)
                {
                    // Rows whose parent is 0 are the top of the tree. A positive RootProjectId
                    // instead narrows the tree to that one project and its descendants.
                    rowFilter = DataParentField + " = 0";
                    if (_rootProjectId > 0)
                        rowFilter = DataIdField + " = " + _rootProjectId.ToString();
                }

                foreach (DataRow dr in DataTableSource.Select(rowFilter))
                {
                    ListItem newItem = new ListItem();
                    newItem.Text = dr[DataTextField].ToString();
                    newItem.Value = dr[DataIdField].ToString();
                    Items.Add(newItem);

                    // Without a parent field the filter stays empty, so every row is listed flat
                    // with no child pass.
                    if (rowFilter.Length > 0)
                        AddChildItems(newItem, HttpContext.Current.Server.HtmlDecode("&nbsp;&nbsp;&nbsp;"));
                }
            }
        }

        private void AddChildItems(ListItem parentItem, string indent)
        {
            ListItem newItem;

            // Each child row is added right after its parent and recursed into at once, so the
            // list order is depth-first. For example, with project 1 at the top and project 5
            // whose ParentId is 1, the list reads "Alpha" then "   Beta".
            foreach (DataRow dr in DataTableSource.Select(DataParentField + " = " + parentItem.Value))
            {
                newItem = new ListItem();
                newItem.Text = indent + dr[DataTextField].ToString();
                newItem.Value = dr[DataIdField].ToString();
                Items.Add(newItem);

                AddChildItems(newItem, indent + HttpContext.Current.Server.HtmlDecode("&nbsp;&nbsp;&nbsp;"));
            }
        }

        #endregion

        /// <summary>
        /// Provides accurate rendering of tree rows in browser.
        /// </summary>
        /// <param name="writer">HTML output writer for Render method.</param>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (ListItem item in Items)
            {
                writer.WriteBeginTag("option");
                if (item.Selected)
                {
                    writer.WriteAttribute("selected", "selected", false);
                }
                writer.WriteAttribute("value", item.Value, true);
                foreach (object att in item.Attributes.Keys)
                {
                    writer.WriteAttribute(att.ToString(), item.Attributes[att.ToString()]);
                }
                writer.Write('>');
                // HtmlEncode turns the indent's non-breaking space characters into entities, so
                // browsers do not collapse them the way they collapse ordinary spaces.
                HttpUtility.HtmlEncode(item.Text, writer);
                writer.WriteEndTag("option");
                writer.WriteLine();
            }
        }
    }
}
