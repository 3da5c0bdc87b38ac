namespace VelneTia.op
{
    public partial class controlhandler
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager scriptManager;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl controlContainer;
    }
}
