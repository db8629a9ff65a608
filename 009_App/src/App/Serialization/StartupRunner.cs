/*
 * Runs startup for a main form. It resets shared state, initializes the bootstrapper with the item
 * info, and builds a title from the entry assembly's version and the item's name and description.
 * If the entry assembly is not at the executable's path, it shows a warning and stops only when
 * the application base directory is missing. Otherwise it passes the key to LogStartupError, logs
 * the build version and a path resolved from the title, then runs the form the factory returns.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace App.Serialization
{
	internal partial class StartupRunner : IFormFactory
	{
		private readonly IItemInfo _itemInfo;

		private readonly IResettable _resettable;

		private string _title;

		private string _buildVersion;

		[System.Runtime.InteropServices.DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
		private static extern bool SetDllDirectory(string lpPathName);

		public StartupRunner(IItemInfo itemInfo, IResettable resettable)
		{
			this._itemInfo = itemInfo;
			this._resettable = resettable;
		}

		public void CreateForm<T0>(string key) where T0 : Form, new()
		{
			// Both overloads run the same startup sequence; this one builds the form through its
			// parameterless constructor.
			this.CreateForm<T0>(key, () => Activator.CreateInstance<T0>());
		}

		public void CreateForm<T0>(string key, Func<T0> factory) where T0 : Form
		{
			this._buildVersion = (BuildInfo.GetVersion() ?? "");
			this._resettable.Reset();
			AppBootstrapper.Initialize(this._itemInfo);
			Assembly entryAssembly = GetEntryAssembly();
			string assemblyLocation = NormalizePath(GetAssemblyLocation(entryAssembly));
			string versionText = GetVersionString(GetAssemblyName(entryAssembly));
			this._title = JoinParts(new string[] { versionText, "", this._itemInfo.Name, "", this._itemInfo.Description });
			if (!IsSameText(assemblyLocation, NormalizePath(Application.ExecutablePath), StringComparison.OrdinalIgnoreCase))
			{
				string applicationBase = GetApplicationBase(GetDomainSetup(GetCurrentDomain()));
				bool baseExists = PathExists(applicationBase);
				string hint = "";
				if (!baseExists)
				{
					hint = BuildPath("", NormalizeDirectory(applicationBase), "");
				}
				ShowMessageBox(JoinParts(new string[] { "", versionText, "", assemblyLocation, "", hint }), "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				// When the base directory exists, the warning is informational only and startup
				// continues.
				if (!baseExists)
				{
					return;
				}
			}
			this.LogStartupError(key);
			Diagnostics2.Logger.Log("", this._buildVersion, false);
			Diagnostics2.Logger.Log("", ResolveFilePath("", this._title), false);
			RunMainForm(factory());
		}
	}
}
