/*
 * Code-behind for the add-incident form. Beyond the shared default-filling and list binding, it
 * publishes the client ids of its customer and contact search and add popups and of a hidden
 * contact field. It also registers the plugin web service with the page's ScriptManager so client
 * script can call it. A save is refused until that hidden field holds a contact id. After saving,
 * the incident is read back so its number, not its internal id, appears in the success link.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VelneTia.Plugins.OnTimeSDK.Incident;

namespace VelneTia.Plugins.OnTime
{
    public class AddIncident : OnTimePluginControl
    {
        protected TextBox txtIncidentName;
        protected DropDownList ddlUsers;
        protected HtmlInputHidden hidCustomerContactId;
        protected HierarchyDropDown ddlProjects;
        protected DropDownList ddlStatus;
        protected TextBox txtDescription;
        protected Button btnSave;
        protected Panel addCustomerPanel;
        protected Panel addCustomerContactPanel;
        protected Panel searchCustomerPanel;
        protected Panel searchCustomerContactPanel;
        protected Panel messagePanel;
        protected AjaxControlToolkit.ModalPopupExtender searchCustomerContactPopup;
        protected AjaxControlToolkit.ModalPopupExtender searchCustomerPopup;
        protected AjaxControlToolkit.ModalPopupExtender addCustomerPopup;
        protected AjaxControlToolkit.ModalPopupExtender addCustomerContactPopup;
        protected AjaxControlToolkit.ModalPopupExtender messagePopup;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The script sets one global per popup plus the hidden field's id. The popups need
            // these ids because ASP.NET generates the client ids at run time.
            btnSave.Click += new EventHandler(btnSave_Click);
            // Prepare Javascript
            string scriptText = String.Format("searchCustomerContactPopupId = '{0}'; hidCustomerId = '{1}'; addCustomerPopupId = '{2}'; addCustomerContactPopupId = '{3}'; messagePopupId = '{4}'; searchCustomerPopupId = '{5}';", searchCustomerContactPopup.ClientID,
                    hidCustomerContactId.ClientID, addCustomerPopup.ClientID, addCustomerContactPopup.ClientID, messagePopup.ClientID, searchCustomerPopup.ClientID);
            Page.ClientScript.RegisterStartupScript(GetType(), "searchCustomerPopupId",
                scriptText, true);

            // The ScriptManager is looked up by the id "scriptManager" on the hosting page. If
            // none is found, the service proxy is simply not registered.
            ScriptManager sm = (ScriptManager)this.Page.FindControl("scriptManager");

            if (sm != null)
            {
                sm.Services.Add(new ServiceReference("~/plugins/OnTime/OnTimePluginService.asmx"));
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!IsPostBack)
            {
                txtIncidentName.Text = GetDefaultValue(Settings.IncidentDefaultValues.ContainsKey("Name") ? Settings.IncidentDefaultValues["Name"] : String.Empty);
                txtDescription.Text = String.Join(Environment.NewLine, ChatObject.ChatTranscript.ToArray());

                GetUserNames(ddlUsers, GetDefaultValue(Settings.IncidentDefaultValues.ContainsKey("AssignedToId") ? Settings.IncidentDefaultValues["AssignedToId"] : OperatorName));
                GetProjects(ddlProjects, GetDefaultValue(Settings.IncidentDefaultValues.ContainsKey("ProjectId") ? Settings.IncidentDefaultValues["ProjectId"] : String.Empty));
                GetStatusTypes(ddlStatus, GetDefaultValue(Settings.IncidentDefaultValues.ContainsKey("StatusTypeId") ? Settings.IncidentDefaultValues["StatusTypeId"] : String.Empty));
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            Incident i = new Incident();

            // A blank user selection posts "0" and so becomes AssignedToId 0.
            i.AssignedToId = int.Parse(ddlUsers.SelectedValue);
            i.Name = txtIncidentName.Text.Trim();

            string strDesc = txtDescription.Text;

            if (Settings.HtmlDetailFields)
                strDesc = strDesc.Replace(Environment.NewLine, "<br />");

            i.Description = strDesc;
            i.ProjectId = ddlProjects.GetSelectedItemValue();

            if (!String.IsNullOrEmpty(ddlStatus.SelectedValue))
                i.StatusTypeId = int.Parse(ddlStatus.SelectedValue);

            // The hidden field is set by the customer-contact popups; it is empty until a contact
            // is chosen.
            int contactId;
            if (!int.TryParse(hidCustomerContactId.Value, out contactId))
            {
                // Returning here skips the service calls, so no incident is created and the form
                // stays open with its posted values.
                Page.ClientScript.RegisterStartupScript(GetType(), "alertId", "alert('Please select a contact.');", true);
                return;
            }
            i.ReportedByCustomerContactId = contactId;

            int newIncidentId = 0;
            string incidentNumber = String.Empty;
            using (IncidentHandler ih = new IncidentHandler(Settings.IncidentServiceUrl))
            {
                newIncidentId = ih.AddIncident(Settings.SecurityGuid, i);

                // The incident is fetched again with the returned id because only the stored
                // record carries IncidentNumber, which the success link uses.
                Incident newIncident = ih.GetByIncidentId(Settings.SecurityGuid, newIncidentId);
                incidentNumber = newIncident.IncidentNumber;
            }

            // Show Success Message
            Page.ClientScript.RegisterStartupScript(GetType(), "alertId",
                String.Format("afterMessageFunc = closeWindow; url = '{0}'; setTimeout('showSuccessMessage(\"Incident added successfully! Incident Number - {{0}}\");', 250);", 
                    GetItemIdUrl(incidentNumber, "incident")), true);
        }
    }
}
