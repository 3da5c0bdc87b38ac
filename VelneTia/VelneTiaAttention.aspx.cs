/*
 * Sets the header image from the shared settings and registers a client closeMe function that
 * refocuses the opening window and closes this one.
 */
using System;
using VelneTia.DataLayer;
using System.Web.UI;

namespace VelneTia
{
    public partial class VelneTiaAttention : Page
    {
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            headerImage.ImageUrl = this.ResolveUrl(Settings.Get().HeaderImageUrl);
            ClientScript.RegisterClientScriptBlock(this.GetType(), "closefunction", "function closeMe() { window.opener.focus(); window.close(); }", true);
        }
    }    
}
