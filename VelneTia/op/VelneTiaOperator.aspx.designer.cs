namespace VelneTia.op
{
    public partial class VelneTiaOperator
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm velneTiaOperatorForm;
        protected global::System.Web.UI.ScriptManager scriptManager;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl fbbootstrapper;
        protected global::System.Web.UI.WebControls.Panel panel1;
        protected global::AjaxControlToolkit.DragPanelExtender dpe;
        protected global::AjaxControlToolkit.HoverMenuExtender hme;
        protected global::AjaxControlToolkit.ResizableControlExtender rce;
        protected global::System.Web.UI.WebControls.Image headerImage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl userHeader;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl userNameLabel;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl loginDiv;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator reqName;
        protected global::System.Web.UI.WebControls.TextBox txtPassword;
        protected global::System.Web.UI.WebControls.Button btnLogin;
        protected global::System.Web.UI.WebControls.ValidationSummary valSummary;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl operatorDiv;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl sendSummaryEmailSpan;
        protected global::AjaxControlToolkit.TabContainer infoTabContainer;
        protected global::AjaxControlToolkit.TabPanel pendingChatsTab;
        protected global::AjaxControlToolkit.TabPanel currentOperatorsTab;
        protected global::AjaxControlToolkit.TabPanel endedChatsTab;
        protected global::AjaxControlToolkit.TabPanel abandonedChatsTab;
        protected global::AjaxControlToolkit.TabPanel urlStatsTab;
        protected global::AjaxControlToolkit.TabContainer shortcutTabContainer;
        protected global::AjaxControlToolkit.TabPanel shortcutsTab;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl shortcutsContainer;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl shortcutsMessage;
        protected global::AjaxControlToolkit.TabPanel operatorChatTab;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl footer;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl popupsContainer;
        protected global::System.Web.UI.WebControls.Panel setAwayPanel;
        protected global::AjaxControlToolkit.ModalPopupExtender setAwayPopup;
        protected global::System.Web.UI.WebControls.Panel requeuePanel;
        protected global::System.Web.UI.WebControls.TextBox requeueQuestion;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator reqRequeueQuestion;
        protected global::System.Web.UI.WebControls.Button requeueQuestionOkButton;
        protected global::AjaxControlToolkit.ModalPopupExtender requeuePopup;
        protected global::System.Web.UI.WebControls.Panel shortcutsPanel;
        protected global::AjaxControlToolkit.ModalPopupExtender shortcutsPopup;
        protected global::System.Web.UI.WebControls.Panel logoutPanel;
        protected global::AjaxControlToolkit.ModalPopupExtender logoutPopup;
        protected global::System.Web.UI.WebControls.Panel pluginPopupPanel;
        protected global::AjaxControlToolkit.ModalPopupExtender pluginPopup;
    }
}
