using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DictionaryViews;
using _S8p927XkgK16NjztRF2RF6ANIY;

partial class ErrorReporter : IFormFactory
{
	[DllImport("kernel32.dll", EntryPoint = "SetDllDirectory", CharSet = CharSet.Auto, SetLastError = true)]
	private static extern bool SetDllDirectory(string lpPathName);

	private readonly ApplicationSettings settings;
	private string versionText;
	private string logPath;

	public ErrorReporter(ApplicationSettings settings_)
	{
		settings = settings_;
	}

	/// <summary>
	/// Forms with a public parameterless constructor can be built without passing a factory.
	/// </summary>
	public void CreateForm<T>(string formName) where T : System.Windows.Forms.Form, new()
	{
		this.CreateForm<T>(formName, () => new T());
	}

	public void CreateForm<T>(string formName, Func<T> createForm) where T : System.Windows.Forms.Form
	{
		// A missing log path becomes an empty string so the startup log line always has a value.
		logPath = LogLocator.GetLogPath() ?? "";

		// Set-up runs on a thread-pool continuation after a short delay, so it does not hold up
		// the window opening; its order against the form is not fixed.
		Task.Delay(1).ContinueWith(delegate (Task task)
		{
			ThreadSync.Initialize();
			ProcessInitializer.Initialize();
		});

		var entryAssembly = Assembly.GetEntryAssembly();
		var assemblyDirectory = Path.GetFileNameWithoutExtension(entryAssembly.Location);
		var assemblyName = FormatAssemblyName(entryAssembly.GetName());

		versionText = string.Concat(assemblyName, Module1.ym<string>(964350357u), settings.ReportVersion, Module1.yp<string>(4100061004u), settings.ReportBuild);
		// The warning shows whenever the program file name and assembly name differ; start-up stops only if the
		// application base folder is also missing.
		if (!string.Equals(assemblyDirectory, assemblyName, StringComparison.OrdinalIgnoreCase))
		{
			var applicationBase = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
			bool baseExists = PathExists(applicationBase);
			string hint = Module1.yo<string>(3375753947u);

			if (!baseExists)
			{
				// The default hint is replaced with one naming the missing application base
				// folder.
				hint = FormatMessage(Module1.ym<string>(3082721420u), NormalizeValue(applicationBase), Module1.yo<string>(943626927u));
			}

			MessageBox.Show(string.Concat(new string[] { Module1.yq<string>(3901616854u), assemblyName, Module1.yn<string>(204606887u), assemblyDirectory, Module1.yn<string>(2565037753u), hint }), Module1.yo<string>(1391307320u), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			if (!baseExists)
			{
				return;
			}
		}

		// Preparation and logging happen only once the location check has passed or has only
		// warned.
		PrepareStartup(formName);

		Logger.Instance.Write(Module1.yq<string>(1969471623u), logPath, false);
		Logger.Instance.Write(Module1.yo<string>(661669214u), string.Concat(Module1.yq<string>(3781971424u), versionText), false);

		// This blocks on the message loop until the main window closes.
		Application.Run(createForm());
	}
}
