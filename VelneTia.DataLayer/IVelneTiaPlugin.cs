using System.Collections.Generic;
using System.Web.UI;

namespace VelneTia.Plugins
{
	/// <summary>
	/// A plugin found by PluginLoader in the site's plugin folder.
	/// </summary>
	public interface IVelneTiaPlugin
	{
		UserControl LoadPluginControl(Page page, IChatObject chat, string pluginAction, string operatorName);
		string GetStyleSheetPath();
		Dictionary<string, string> GetPluginMethods();
		string GetPluginName();
		bool ConfigurePlugin();
	}
}
