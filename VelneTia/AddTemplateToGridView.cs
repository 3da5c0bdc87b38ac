/*
 * Builds the cells of a GridView template column over chat rows. Only an instance created with
 * ListItemType.Item adds a Label. That label fills its text when the row binds, from the row's
 * Chat and according to the column name given at construction.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;

using VelneTia.DataLayer;

namespace VelneTia
{
    public sealed class AddTemplateToGridView : ITemplate
    {
        private ListItemType _type;
        private string _colName;

        public AddTemplateToGridView(ListItemType type, string colName)
        {
            _type = type;
            _colName = colName;
        }

        void ITemplate.InstantiateIn(Control container)
        {
            // The type is fixed per instance, so an instance built for any other item type adds no
            // control at all.
            switch (_type)
            {
                case ListItemType.Item:
                    Label label = new Label();
                    label.DataBinding += new EventHandler(label_DataBinding);
                    container.Controls.Add(label);
                    break;
                default:
                    break;
            }
        }

        private void label_DataBinding(object sender, EventArgs e)
        {
            Label l = (Label)sender;
            // The label's naming container is the GridViewRow, whose DataItem is the Chat being
            // bound.
            GridViewRow r = (GridViewRow)l.NamingContainer;
            Chat c = r.DataItem as Chat;

            if (_colName == "ChatRating")
            {
                // A rating of -1 shows "None"; otherwise, for example, 4 renders as "4/5".
                if (c.ChatRating == -1)
                {
                    l.Text = "None";
                }
                else
                {
                    l.Text = c.ChatRating.ToString(System.Globalization.CultureInfo.CurrentCulture) + "/5";
                }
            }
            else if (_colName == "ChatSubject")
            {
                if (!String.IsNullOrEmpty(c.ChatSubject))
                {
                    // Label text is emitted as raw HTML, so the subject and the requeue message
                    // are encoded while the markup added here is not.
                    l.Text = HttpUtility.HtmlEncode(c.ChatSubject);
                }

                if (c.Requeued && !String.IsNullOrEmpty(c.RequeueMessage))
                {
                    // The line break is added only when a subject was written, so a requeue
                    // message alone is not preceded by an empty line.
                    if (l.Text.Length > 0)
                    {
                        l.Text += "<br />";
                    }

                    l.Text += String.Format("<span class='VelneTia_Operator_Grid_RequeueMessage'>{0}</span>", HttpUtility.HtmlEncode(c.RequeueMessage));
                }
            }
        }
    }
}
