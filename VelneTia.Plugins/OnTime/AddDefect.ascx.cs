/*
 * Code-behind for a form that turns a chat into a new defect. On the first request it fills the
 * name from a configured default, the description from the chat transcript, and the user, project
 * and status lists from the inherited service helpers. On save it builds a Defect from the posted
 * fields, sends it through a DefectHandler and queues client script that shows the new id.
 * Settings, ChatObject and OperatorName must already be assigned when OnLoad runs.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VelneTia.Plugins.OnTimeSDK.Defect;

namespace VelneTia.Plugins.OnTime
{
    public class AddDefect : OnTimePluginControl
    {
        protected TextBox txtDefectName;
        protected DropDownList ddlUsers;
        protected HierarchyDropDown ddlProjects;
        protected DropDownList ddlStatus;
        protected TextBox txtDescription;
        protected Button btnSave;
        protected Panel messagePanel;
        protected AjaxControlToolkit.ModalPopupExtender messagePopup;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The handler is attached during init, before postback events are raised, so a Save
            // click reaches btnSave_Click. The startup script publishes the popup's generated
            // client id in a global variable that page script can look up.
            btnSave.Click += new EventHandler(btnSave_Click);
            Page.ClientScript.RegisterStartupScript(GetType(), "messagePopupId",
                String.Format("messagePopupId = '{0}';", messagePopup.ClientID), true);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Defaults are filled only on the first request; on a postback the controls keep what
            // the user posted.
            if (!IsPostBack)
            {
                txtDefectName.Text = GetDefaultValue(Settings.DefectDefaultValues.ContainsKey("Name") ? Settings.DefectDefaultValues["Name"] : String.Empty);
                txtDescription.Text = String.Join(Environment.NewLine, ChatObject.ChatTranscript.ToArray());

                // With no configured AssignedToId, the operator's own name is the search text, so
                // the operator is preselected when it matches an active user.
                GetUserNames(ddlUsers, Settings.DefectDefaultValues.ContainsKey("AssignedToId") ? Settings.DefectDefaultValues["AssignedToId"] : OperatorName);
                GetProjects(ddlProjects, Settings.DefectDefaultValues.ContainsKey("ProjectId") ? Settings.DefectDefaultValues["ProjectId"] : String.Empty);
                GetStatusTypes(ddlStatus, Settings.DefectDefaultValues.ContainsKey("StatusTypeId") ? Settings.DefectDefaultValues["StatusTypeId"] : String.Empty);
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            Defect d = new Defect();

            // The blank first item that GetUserNames inserts carries "0", so leaving it selected
            // sends AssignedToId 0.
            d.AssignedToId = int.Parse(ddlUsers.SelectedValue);
            d.Name = txtDefectName.Text.Trim();

            string strDesc = txtDescription.Text;

            // When detail fields hold HTML, line breaks become <br /> so the transcript keeps one
            // line per message.
            if (Settings.HtmlDetailFields)
                strDesc = strDesc.Replace(Environment.NewLine, "<br />");

            d.Description = strDesc;
            d.ProjectId = ddlProjects.GetSelectedItemValue();

            if (!String.IsNullOrEmpty(ddlStatus.SelectedValue))
                d.StatusTypeId = int.Parse(ddlStatus.SelectedValue);
            
            int newDefectId = 0;
            // The handler is disposed as soon as the single AddDefect call returns its new id.
            using (DefectHandler dh = new DefectHandler(Settings.DefectServiceUrl))
            {
                newDefectId = dh.AddDefect(Settings.SecurityGuid, d);
            }

            // Show Success Message
            Page.ClientScript.RegisterStartupScript(GetType(), "alertId",
                String.Format("afterMessageFunc = closeWindow; url = '{0}'; setTimeout('showSuccessMessage(\"Defect added successfully! Defect Id - {{0}}\");', 250);", 
                    GetItemIdUrl(newDefectId.ToString(), "defect")), true);
        }
    }
}
