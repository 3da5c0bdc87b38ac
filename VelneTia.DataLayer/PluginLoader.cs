/*
 * Loads plugins from DLLs found in a folder and all its subfolders, creating each exported type
 * that implements IVelneTiaPlugin and keeping it if ConfigurePlugin returns true. PluginList maps
 * each kept plugin's name to its method dictionary. GetPlugin looks a plugin up by name.
 */
using VelneTia.Plugins;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace VelneTia.DataLayer
{
	public class PluginLoader
	{
		#region Private Fields
		private bool _loaded;
		private object _lockObject = new object();

		private List<IVelneTiaPlugin> _plugins = new List<IVelneTiaPlugin>(4);
		private Dictionary<string, Dictionary<string, string>> _pluginList = new Dictionary<string, Dictionary<string, string>>(4);
		#endregion


		#region Public Constructor
		public PluginLoader(string pluginPath)
		{
			if (!_loaded) {
				lock (_lockObject) {
					if (!_loaded) {
						_loaded = true;
						// A file that fails to load or inspect is skipped by the empty catch, so
						// the remaining files still load.
						var files = Directory.GetFiles(pluginPath, "*.dll", SearchOption.AllDirectories);
						foreach (var file in files) {
							try {
								Assembly assembly = Assembly.LoadFrom(file);
								var types = assembly.GetExportedTypes();
								foreach (var type in types) {
									if (Array.Exists(type.GetInterfaces(), t => t == typeof(IVelneTiaPlugin))) {
										IVelneTiaPlugin plugin = assembly.CreateInstance(type.FullName, true) as IVelneTiaPlugin;
										if (plugin.ConfigurePlugin()) {
											_plugins.Add(plugin);
										}
									}
								}

							} catch (Exception) {
							}
						}

						// A second plugin reporting the same name makes Add throw here, outside
						// the per-file catch.
						foreach (var plugin in _plugins) {
							_pluginList.Add(plugin.GetPluginName(), plugin.GetPluginMethods());
						}
					}
				}
			}
		}
		#endregion

		#region Public Getters
		public Dictionary<string, Dictionary<string, string>> PluginList
		{
			get
			{
				return _pluginList;
			}
		}
		#endregion

		#region Public Methods

		public IVelneTiaPlugin GetPlugin(string plugin)
		{
			// Returns null when no name matches; the comparison is case-sensitive.
			return _plugins.Find(p => p.GetPluginName().Equals(plugin, StringComparison.CurrentCulture));
		}
		#endregion
	}
}
