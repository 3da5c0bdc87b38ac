/*
 * Code-behind for the add-task form. It follows the same pattern as the other add forms but has no
 * status list, and it puts the transcript into Notes instead of a description. On save it posts a
 * Task through a TaskHandler and shows the new task id as a link.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VelneTia.Plugins.OnTimeSDK.Task;

namespace VelneTia.Plugins.OnTime
{
    public class AddTask : OnTimePluginControl
    {
        protected TextBox txtTaskName;
        protected DropDownList ddlUsers;
        protected HierarchyDropDown ddlProjects;
        protected TextBox txtNotes;
        protected Button btnSave;
        protected Panel messagePanel;
        protected AjaxControlToolkit.ModalPopupExtender messagePopup;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // The handler is registered during init so the Save postback event finds it. The
            // global messagePopupId lets client script open the message popup after saving.
            btnSave.Click += new EventHandler(btnSave_Click);
            Page.ClientScript.RegisterStartupScript(GetType(), "messagePopupId",
                String.Format("messagePopupId = '{0}';", messagePopup.ClientID), true);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!IsPostBack)
            {
                txtTaskName.Text = GetDefaultValue(Settings.TaskDefaultValues.ContainsKey("Name") ? Settings.TaskDefaultValues["Name"] : String.Empty);
                // Each transcript entry goes on its own line, so Settings.HtmlDetailFields decides
                // later whether these breaks become <br /> tags.
                txtNotes.Text = String.Join(Environment.NewLine, ChatObject.ChatTranscript.ToArray());

                // The operator's name stands in when no AssignedToId default is configured, and it
                // is matched as a substring of active users' full names.
                GetUserNames(ddlUsers, GetDefaultValue(Settings.TaskDefaultValues.ContainsKey("AssignedToId") ? Settings.TaskDefaultValues["AssignedToId"] : OperatorName));
                GetProjects(ddlProjects, GetDefaultValue(Settings.TaskDefaultValues.ContainsKey("ProjectId") ? Settings.TaskDefaultValues["ProjectId"] : String.Empty));
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            Task t = new Task();

            // The blank first item posts "0", so an unassigned task gets AssignedToId 0.
            t.AssignedToId = int.Parse(ddlUsers.SelectedValue);
            t.Name = txtTaskName.Text.Trim();

            string strDesc = txtNotes.Text;

            if (Settings.HtmlDetailFields)
                strDesc = strDesc.Replace(Environment.NewLine, "<br />");

            t.Notes = strDesc;
            t.ProjectId = ddlProjects.GetSelectedItemValue();

            int newTaskId = 0;
            using (TaskHandler taskHandler = new TaskHandler(Settings.TaskServiceUrl))
            {
                // Only the new id comes back from the service; no read-back is needed because the
                // task link is keyed by that id.
                newTaskId = taskHandler.AddTask(Settings.SecurityGuid, t);
            }

            // Show Success Message
            Page.ClientScript.RegisterStartupScript(GetType(), "alertId",
                String.Format("afterMessageFunc = closeWindow; url = '{0}'; setTimeout('showSuccessMessage(\"Task added successfully! Task Id - {{0}}\");', 250);", 
                GetItemIdUrl(newTaskId.ToString(), "task")), true);
        }
    }
}
