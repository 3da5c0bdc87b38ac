namespace VelneTia
{
    public partial class VelneTiaPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm velneTiaForm;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hidChatId;
        protected global::System.Web.UI.ScriptManager velneTiaScriptManager;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl velnetia_header;
        protected global::System.Web.UI.WebControls.Image headerImage;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl chatRequestWindow;
        protected global::System.Web.UI.WebControls.Literal nameLiteral;
        protected global::System.Web.UI.WebControls.TextBox chatRequestNameTextbox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator reqName;
        protected global::System.Web.UI.HtmlControls.HtmlTableRow emailRow;
        protected global::System.Web.UI.WebControls.Literal emailLiteral;
        protected global::System.Web.UI.WebControls.TextBox chatRequestEmailTextbox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator reqEmail;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::System.Web.UI.WebControls.TextBox chatRequestSubjectTextbox;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator reqSubject;
        protected global::System.Web.UI.WebControls.Button chatRequestButton;
        protected global::System.Web.UI.WebControls.ValidationSummary valSummary;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl chatWindow;
        protected global::System.Web.UI.WebControls.Literal javascriptLiteral;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl velneTiaWindow;
        protected global::System.Web.UI.WebControls.TextBox velneTiaBox;
        protected global::System.Web.UI.WebControls.Panel waitingPanel;
        protected global::System.Web.UI.WebControls.Button btnLeaveMessage;
        protected global::AjaxControlToolkit.ModalPopupExtender waitingPopup;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl emailWindow;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator reqSendEmail;
        protected global::System.Web.UI.WebControls.TextBox txtSubject;
        protected global::System.Web.UI.WebControls.TextBox txtBody;
        protected global::System.Web.UI.WebControls.Button btnSendEmail;
        protected global::System.Web.UI.WebControls.ValidationSummary valEmailSummary;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl emailSentWindow;
        protected global::System.Web.UI.WebControls.Panel ratingPanel;
        protected global::AjaxControlToolkit.Rating chatRating;
        protected global::AjaxControlToolkit.ModalPopupExtender ratingPopup;
    }
}
