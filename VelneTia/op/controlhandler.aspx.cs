/*
 * Hosts a plugin's user control for one chat. On init it reads the chat id, plugin name and action
 * from the c, p and a query values. It stops, leaving the container empty, if any value or the
 * session UserName is missing, the chat is not found, the plugin is unknown, or the plugin returns
 * no control. Otherwise the plugin's stylesheet, if any, is linked in the head and the control is
 * added to the container.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using VelneTia.DataLayer;
using VelneTia.Plugins;

namespace VelneTia
{
    namespace op
    {
        public partial class controlhandler : System.Web.UI.Page
        {
            private string _chatId;
            private string _plugin;
            private string _action;
            VelneTiaMonitor _monitor = VelneTiaMonitor.Get();
            protected override void OnInit(EventArgs e)
            {
                base.OnInit(e);
                _chatId = Request.QueryString["c"];
                _plugin = Request.QueryString["p"];
                _action = Request.QueryString["a"];

                string[] values = new string[] { _chatId, _plugin, _action, Session["UserName"] as string };
                // Any null or empty value among the four stops processing.
                if (Array.Exists(values, s => string.IsNullOrEmpty(s)))
                    return;
                ChatType chatType;
                Chat chat = Utils.GetChat(_chatId,null, out chatType);

                if (chat == null)
                    return;
                // The plugin receives a new Chat constructed from the one found, not the looked-up
                // instance itself.
                Chat c = new Chat(chat);
                IVelneTiaPlugin plugInstance = _monitor.GetPlugin(_plugin);
                if (plugInstance == null)
                    return;

                // Adding the control during init lets it take part in the rest of the page
                // lifecycle, including postback events.
                UserControl controlInstance = plugInstance.LoadPluginControl(this, c, _action, Session["UserName"].ToString());
                if (controlInstance == null)
                    return;

                string stylesheetPath = plugInstance.GetStyleSheetPath();
                if (!string.IsNullOrEmpty(stylesheetPath))
                {
                    HtmlGenericControl link = new HtmlGenericControl("link");
                    link.Attributes.Add("rel", "stylesheet");
                    link.Attributes.Add("href", this.ResolveUrl(stylesheetPath));
                    link.Attributes.Add("type", "text/css");
                    Header.Controls.Add(link);
                }
                controlContainer.Controls.Add(controlInstance);
            }

            protected override void OnLoad(EventArgs e)
            {
                base.OnLoad(e);

            }
        }
    }
}
