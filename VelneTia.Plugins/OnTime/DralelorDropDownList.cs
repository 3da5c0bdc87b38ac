/*
 * Drop-down list that can select an item by its value or by its text. Either way it leaves the
 * current selection untouched when no item matches.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace VelneTia.Plugins.OnTime
{
    [ToolboxData("<{0}:DralelorDropDown runat=server></{0}:DralelorDropDown>")]
    public class DralelorDropDownList : DropDownList
    {
        public virtual void SelectItemByValue(string itemValue)
        {
            ListItem li = Items.FindByValue(itemValue);
            if (li != null)
            {
                // The current item is cleared first, because a single-select list with two items
                // marked Selected is not a valid state.
                if (SelectedItem != null)
                    SelectedItem.Selected = false;
                li.Selected = true;
            }
        }

        public void SelectItemByText(string itemText)
        {
            ListItem li = Items.FindByText(itemText);
            if (li != null)
            {
                if (SelectedItem != null)
                    SelectedItem.Selected = false;
                li.Selected = true;
            }
        }
    }
}
