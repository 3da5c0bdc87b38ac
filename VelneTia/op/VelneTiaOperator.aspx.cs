/*
 * Renders the operator console. The session UserName decides which view is shown. Without it, the
 * login form's client script calls the LoginOperator web service and opens the console in a new
 * window. With it, startup scripts pass control ids, shortcuts, the poll interval and image URLs
 * to the operator client script. A licence notice is added to the footer when the key is invalid
 * or a trial expiry applies. Plugin names and actions from the monitor become a hover menu whose
 * items report the chosen plugin and action.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using VelneTia.DataLayer;
using System.Web.Script.Serialization;
using System.Text;
using System.Collections.Generic;
using AjaxControlToolkit;

namespace VelneTia.op
{
    public partial class VelneTiaOperator : Page
    {
        private Settings _settings;
        private LicenseKey _licenseKey;
        private Type _thisType;
        private VelneTiaMonitor _monitor;
        /// <summary>
        /// Loads settings, licence key and monitor once per request, before OnLoad and InitScripts
        /// use them.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            _thisType = this.GetType();
            _settings = Settings.Get();
            _licenseKey = LicenseKey.Get();
            _monitor = VelneTiaMonitor.Get();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The login and console views are mutually exclusive, both decided by whether UserName
            // is in session.
            loginDiv.Visible = Session["UserName"] == null;
            operatorDiv.Visible = Session["UserName"] != null;
            userHeader.Visible = Session["UserName"] != null;
            headerImage.ImageUrl = _settings.HeaderImageUrl;

            LiteralControl cntrl = null;
            // The checks run in order: an invalid key first, then a set expiry date that has not
            // passed (a trial notice with the date), then an expired key. A valid key with no
            // expiry date that is not expired gets no notice.
            if (!_licenseKey.IsValid)
            {
                cntrl = new LiteralControl(string.Format("&nbsp;|&nbsp;<span style='color: #FF1111;font-weight: bold'>License key invalid or not found!</span>", _licenseKey.ExpirationDate.ToShortDateString()));
            }
            else if (_licenseKey.ExpirationDate > DateTime.MinValue && !_licenseKey.IsExpired)
            {
                cntrl = new LiteralControl(string.Format("&nbsp;|&nbsp;<span style='color: #FF1111;font-weight: bold'>Trial Version Expires on {0}</span>", _licenseKey.ExpirationDate.ToShortDateString()));
            }
            else if (_licenseKey.IsExpired)
            {
                cntrl = new LiteralControl(string.Format("&nbsp;|&nbsp;<span style='color: #FF1111;font-weight: bold'>Trial Version Expired!</span>", _licenseKey.ExpirationDate.ToShortDateString()));
            }

            if (cntrl != null)
            {
                footer.Controls.Add(cntrl);
                footer.Style.Clear();
            }

            if (Session["UserName"] != null)
            {
                InitScripts();

                //Ensure the sesson tracking hashes are cleared
                Session["OldPendingHash"] = null;
                Session["OldCurrentHash"] = null;
                Session["OldEndedHash"] = null;
                Session["OldAbandonedHash"] = null;
                Session["OldShortcutsHash"] = null;
                Session["OldReferringHash"] = null;


                // Only operators with config permission get the Add Shortcut command, and with it
                // a smaller shortcuts container class.
                if(_settings.HasConfigPermissions)
                {
                    shortcutsMessage.InnerHtml = "<span onclick='velneTia_AddShortcut();' class='VelneTia_Command_Text'>Add Shortcut</span>";
                    shortcutsContainer.Attributes["class"] = "VelneTia_Operator_ShortcutsInnerContainer_Small";
                }
                else
                {
                    shortcutsMessage.Visible = false;
                }
            }
            else
            {
                //Setup scripts for the login
                StringBuilder sb = new StringBuilder(1000);
                // Doubled braces are literal braces for AppendFormat; {0} and {2} are both the
                // name box. If window.open returns nothing, openOperatorWindow falls back to
                // reloading this page. A failed login shows the error and re-enables the login
                // button.
                sb.AppendFormat(@"
function loginOperator()
{{
	VelneTia.VelneTiaWebService.LoginOperator($get('{0}').value, $get('{1}').value, loginOperatorSuccess);
}}
function openOperatorWindow()
{{
	var result = window.open('VelneTiaOperator.aspx', '_blank', 'width=1050,height=763,resizable=1,scrollbars=yes,toolbar=0,location=1,directories=0,status=yes,menubar=0,copyhistory=0');
	if(!result)
		window.location = window.location;
}}
function loginOperatorSuccess(result)
{{
	if(result.Success)
	{{
		$get('closeWindowDiv').style.display='';
		setTimeout('openOperatorWindow();', 1);
	}}
	else
	{{
	alert(result.ErrorMessage);	
    $get('{3}').disabled = false;
	}}
}}
setTimeout(""$get('{2}').focus();"", 25);
", txtName.ClientID, txtPassword.ClientID, txtName.ClientID, btnLogin.ClientID);

                ClientScript.RegisterStartupScript(this.GetType(), "loginscripts", sb.ToString(), true);

                //Register the onclick event for the button.
                btnLogin.OnClientClick = string.Format("document.getElementById('{0}').disabled = true; loginOperator(); return false;", btnLogin.ClientID);
            }
        }

        /// <summary>
        /// Registers the console's client script and the startup scripts it needs. Registration
        /// order matters, because later scripts use variables declared by earlier ones.
        /// </summary>
        private void InitScripts()
        {
            scriptManager.Scripts.Add(new ScriptReference("VelneTia.scripts.VelneTiaOperator.js", "VelneTia"));
            // The poll interval is converted from seconds to milliseconds before polling starts.
            ClientScript.RegisterStartupScript(this.GetType(), "initPoll", string.Format("var chatPollInterval = {0}; velneTia_Operator_PollServer();", _settings.ChatPollInterval * 1000), true);
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            List<Shortcut> shortcuts = new List<Shortcut>(_settings.Shortcuts);
            // The shortcuts are serialised to a JSON array literal that is assigned directly to
            // velneTia_Shortcuts.
            string jsonShortcuts = serializer.Serialize(shortcuts.ToArray());
            // The operator name is HTML-encoded and placed inside a double-quoted JavaScript
            // string.
            ClientScript.RegisterStartupScript(_thisType, "initshortcuts", string.Format("var velneTia_Shortcuts = {0}; var velneTia_OperatorName = \"{1}\"; velneTia_FooterId = '{2}'; var velneTia_SetAwayId = '{3}'; var velneTia_RequeueId = '{4}'; var velneTia_RequeueQuestionBoxId = '{5}'; var velneTia_RequeueQuestionValidatorId = '{6}';", jsonShortcuts, HttpUtility.HtmlEncode(Session["UserName"].ToString()), footer.ClientID, setAwayPopup.ClientID, requeuePopup.ClientID, requeueQuestion.ClientID, reqRequeueQuestion.ClientID), true);

            ClientScript.RegisterStartupScript(_thisType, "initialresize", "window.setTimeout('resizeChatContainer();', 25);", true);
            // Closes the window that opened the console, which is the login page when
            // openOperatorWindow was used.
            ClientScript.RegisterStartupScript(_thisType, "closeOpener", "if(window.opener){window.opener.close();}", true);
            ClientScript.RegisterStartupScript(_thisType, "imageurls", string.Format("var closeWindowUrl = '{0}'; var requeueUrl = '{1}'; var pluginsUrl = '{2}'; ", this.ResolveClientUrl("~/images/delete2.png"), this.ResolveClientUrl("~/images/users_into.png"), this.ResolveClientUrl("~/images/data_out.png")), true);

            ClientScript.RegisterStartupScript(_thisType, "showpopupcontainer", string.Format("window.setTimeout('$get(\"{0}\").style.display=\"\"', 25);", popupsContainer.ClientID), true);
            userNameLabel.InnerHtml = string.Format("{0} - <span class='VelneTia_Small_Text VelneTia_Command_Text' onclick='velneTia_Logout()'>Logout</span>", Session["UserName"].ToString());

            // The script reads velneTia_RequeueQuestionBoxId, which the initshortcuts script
            // declares, so it must stay registered after that one.
            ClientScript.RegisterStartupScript(_thisType, "wirerequeuekeypress", string.Format("$addHandler($get(velneTia_RequeueQuestionBoxId), 'keypress', velneTia_Operator_RequeueQuestionKeypress);", requeueQuestion.ClientID), true);
            ClientScript.RegisterStartupScript(_thisType, "wireurlvariable", string.Format("velneTiaTranscriptUrl = '{0}';", this.ResolveClientUrl("~/VelneTiaLogFileHandler.ashx")), true);

            ClientScript.RegisterStartupScript(_thisType, "wireshortcuts", string.Format("var velneTia_ShortcutPanelId='{0}'; var velneTia_ShortcutContainerId='{1}'; var velneTia_LogoutPanelId='{2}'; var velneTia_PluginPanelId='{3}';",
                shortcutsPopup.ClientID, shortcutsContainer.ClientID, logoutPopup.ClientID, pluginPopup.ClientID), true);
            ClientScript.RegisterStartupScript(_thisType, "wiretabids", string.Format("var operatorChat_TabPanelId='{0}'; var operatorChat_TabContainerId='{1}';", operatorChatTab.ClientID, shortcutTabContainer.ClientID), true);

            //Add any plugins....
            var plugins = _monitor.GetPluginList();
            string pluginPanelId = string.Empty;
            if (plugins.Count > 0)
            {
                //do the menus first.
                //Setup the menus.
                Panel p = new Panel();
                p.CssClass = "VelneTia_Operator_PluginMenu";
                p.ID = "velneTia_PluginPanel";
                foreach (string plugin in plugins.Keys)
                {
                    HtmlGenericControl pluginItem = new HtmlGenericControl("span");
                    pluginItem.ID = string.Format("velneTia_Plugins_{0}_Item", plugin);
                    pluginItem.Attributes.Add("class", "VelneTia_Operator_PluginMenu_Item");
                    pluginItem.InnerHtml = plugin;
                    pluginItem.Attributes.Add("onmouseover", "velneTia_PluginMenu_ItemOver(this, true);");
                    pluginItem.Attributes.Add("onmouseout", "velneTia_PluginMenu_ItemOver(this, false);");
                    p.Controls.Add(pluginItem);

                    foreach (string action in plugins[plugin].Keys)
                    {
                        HtmlGenericControl actionItem = new HtmlGenericControl("div");
                        actionItem.Attributes.Add("class", "VelneTia_Operator_PluginMenu_Item");
                        actionItem.InnerHtml = string.Format("&nbsp;&nbsp;&nbsp;&nbsp;{0}", plugins[plugin][action]);
                        actionItem.Attributes.Add("onmouseover", "velneTia_PluginMenu_ItemOver(this, true);");
                        actionItem.Attributes.Add("onmouseout", "velneTia_PluginMenu_ItemOver(this, false);");
                        actionItem.Attributes.Add("onclick", string.Format("velneTia_PluginMenu_ItemClick('{0}', '{1}');", plugin, action));
                        p.Controls.Add(actionItem);
                    }
                }
                // The panel is added to popupsContainer before its ClientID is read, so the id
                // includes its naming container.
                popupsContainer.Controls.Add(p);
                // The extender uses the panel as both target and popup. Its client id is handed to
                // the client as hmBootstrap.
                HoverMenuExtender ext = new HoverMenuExtender();
                ext.PopupControlID = p.ClientID;
                ext.TargetControlID = p.ClientID;
                ext.PopupPosition = HoverMenuPopupPosition.Right;
                fbbootstrapper.Controls.Add(ext);
                ClientScript.RegisterStartupScript(_thisType, "wiremenubootstrap", string.Format("hmBootstrap = '{0}';", ext.ClientID), true);
                pluginPanelId = p.ClientID;
            }
            // With no plugins, usePlugins is false and pluginPanelId is empty.
            ClientScript.RegisterStartupScript(_thisType, "wireplugindata", string.Format("var usePlugins = {0}; var pluginPanelId = '{1}'; ", (plugins.Count > 0 ? "true" : "false"), pluginPanelId), true);
        }
    }
    
}
