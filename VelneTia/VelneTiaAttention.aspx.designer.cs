namespace VelneTia
{
    public partial class VelneTiaAttention
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Image headerImage;
    }
}
