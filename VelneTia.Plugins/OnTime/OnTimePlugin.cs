/*
 * Plugin entry point for the OnTime integration. The host calls ConfigurePlugin first, which loads
 * Settings from the config file and shares them with the plugin web service. LoadPluginControl
 * then maps an action key to one of the add forms and injects the settings, chat and operator into
 * it. GetPluginMethods lists the same four action keys with display labels.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace VelneTia.Plugins.OnTime
{
    public class OnTimePlugin : IVelneTiaPlugin
    {
        private Settings _settings;
        private Dictionary<string, string> _pluginMethods;

        #region IVelneTiaPlugin Members

        public UserControl LoadPluginControl(Page page, IChatObject chat, string pluginAction, string operatorName)
        {
            Control c = null;
            switch (pluginAction)
            {
                case "AddDefect":
                    c = page.LoadControl("~/plugins/OnTime/AddDefect.ascx");
                    break;
                case "AddFeature":
                    c = page.LoadControl("~/plugins/OnTime/AddFeature.ascx");
                    break;
                case "AddTask":
                    c = page.LoadControl("~/plugins/OnTime/AddTask.ascx");
                    break;
                case "AddIncident":
                    c = page.LoadControl("~/plugins/OnTime/AddIncident.ascx");
                    break;
            }

            if (c != null)
            {
                // Every mapped .ascx is cast to OnTimePluginControl. The three values are assigned
                // here, before the host adds the control, because each form's OnLoad reads them.
                OnTimePluginControl uc = (OnTimePluginControl)c;
                uc.Settings = _settings;
                uc.ChatObject = chat;
                uc.OperatorName = operatorName;
            }

            return c as UserControl;
        }

        public string GetStyleSheetPath()
        {
            return "~/plugins/OnTime/OnTime.css";
        }

        public Dictionary<string, string> GetPluginMethods()
        {
            // The map is built once on first request and reused after that. Its keys must match
            // the cases in LoadPluginControl.
            if (_pluginMethods == null)
            {
                _pluginMethods = new Dictionary<string, string>(4);
                _pluginMethods["AddDefect"] = "Add Defect";
                _pluginMethods["AddFeature"] = "Add Feature";
                _pluginMethods["AddTask"] = "Add Task";
                _pluginMethods["AddIncident"] = "Add Incident";
            }

            return _pluginMethods;
        }

        public string GetPluginName()
        {
            return "OnTime";
        }

        public bool ConfigurePlugin()
        {
            try
            {
                _settings = new Settings(HttpContext.Current.Server.MapPath("~/plugins/OnTime/OnTimePlugin.config"));
            }
            catch
            {
                // Any failure to read the config yields false and leaves _settings as it was,
                // which is null on the first call.
                return false;
            }

            // The web service receives the same Settings instance the forms use.
            OnTimePluginService.Settings = _settings;

            return true;
        }

        #endregion
    }
}
