using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using VelneTia.Plugins.OnTimeSDK.Feature;

namespace VelneTia.Plugins.OnTime
{
    public class AddFeature : OnTimePluginControl
    {
        protected TextBox txtFeatureName;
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
            // The popup's client id is exposed to page script before any save can run, because the
            // success message opens that popup.
            btnSave.Click += new EventHandler(btnSave_Click);
            Page.ClientScript.RegisterStartupScript(GetType(), "messagePopupId",
                String.Format("messagePopupId = '{0}';", messagePopup.ClientID), true);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (!IsPostBack)
            {
                // Tokens in the configured name are replaced with operator, requester or subject
                // text. For example, "Request from [%User%]" with requester "Ann" becomes "Request
                // from Ann".
                txtFeatureName.Text = GetDefaultValue(Settings.FeatureDefaultValues.ContainsKey("Name") ? Settings.FeatureDefaultValues["Name"] : String.Empty);
                txtDescription.Text = String.Join(Environment.NewLine, ChatObject.ChatTranscript.ToArray());

                GetUserNames(ddlUsers, GetDefaultValue(Settings.FeatureDefaultValues.ContainsKey("AssignedToId") ? Settings.FeatureDefaultValues["AssignedToId"] : OperatorName));
                GetProjects(ddlProjects, GetDefaultValue(Settings.FeatureDefaultValues.ContainsKey("ProjectId") ? Settings.FeatureDefaultValues["ProjectId"] : String.Empty));
                GetStatusTypes(ddlStatus, GetDefaultValue(Settings.FeatureDefaultValues.ContainsKey("StatusTypeId") ? Settings.FeatureDefaultValues["StatusTypeId"] : String.Empty));
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            Feature f = new Feature();

            f.AssignedToId = int.Parse(ddlUsers.SelectedValue);
            f.Name = txtFeatureName.Text.Trim();

            string strDesc = txtDescription.Text;

            if (Settings.HtmlDetailFields)
                strDesc = strDesc.Replace(Environment.NewLine, "<br />");

            f.Description = strDesc;
            f.ProjectId = ddlProjects.GetSelectedItemValue();

            // StatusTypeId is left at the Feature's own default when the status list posts no
            // value. The blank item still posts "0" and so sets 0.
            if (!String.IsNullOrEmpty(ddlStatus.SelectedValue))
                f.StatusTypeId= int.Parse(ddlStatus.SelectedValue);
            
            int newFeatureId = 0;
            using (FeatureHandler fh = new FeatureHandler(Settings.FeatureServiceUrl))
            {
                newFeatureId = fh.AddFeature(Settings.SecurityGuid, f);
            }

            // Show Success Message
            Page.ClientScript.RegisterStartupScript(GetType(), "alertId",
                String.Format("afterMessageFunc = closeWindow; url = '{0}'; setTimeout('showSuccessMessage(\"Feature added successfully! Feature Id - {{0}}\");', 250);", 
                GetItemIdUrl(newFeatureId.ToString(), "feature")), true);
        }
    }
}
