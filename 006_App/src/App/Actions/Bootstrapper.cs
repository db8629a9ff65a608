/*
 * Starts a Windows Forms application and runs its message loop. Run computes the data path and
 * title, warns when the program file name differs from the assembly name, and stops only if the
 * config file is also missing. It then calls Initialize to set the culture, native DLL folder,
 * error handlers and rendering defaults, and to start the session. Finally it builds the form
 * through the factory, creates the watchdog and blocks in Application.Run. The static Log
 * overloads pass messages and exceptions to the shared logger with an empty first argument.
 */
namespace App.Actions
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    internal class Bootstrapper : App.Naming.IEventSink
    {
        /// <summary>
        /// Native call that Initialize uses to add an architecture-specific subfolder to the search
        /// path for later native DLL loads.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool SetDllDirectory(string lpPathName);

        public Bootstrapper(App.Naming.IProductInfo config,
                            App.Naming.MainWindowHost splash)
        {
            this._config = config;
            this._splash = splash;
        }

        /// <summary>
        /// Overload for forms with a parameterless constructor; it passes a factory that calls that
        /// constructor.
        /// </summary>
        public void Run<TForm>(string launchArgument)
                                                        where TForm : Form, new()
        {
            Run<TForm>(launchArgument,
                              () => new TForm());
        }

        public void Run<TForm>(string launchArgument,
                                      Func<TForm> formFactory)
                                                        where TForm : Form
        {
            // A null data path becomes an empty string, so the logger and error handlers always
            // get a non-null value.
            _basePath = App.Naming.PathProvider.GetDataPath() ?? "";
            _splash.Initialize();
            App.Naming.WindowManager.Initialize(_config);
            var executingAssembly = Assembly.GetExecutingAssembly();
            var fileStem = Path.GetFileNameWithoutExtension(executingAssembly.Location);
            var assemblyName = executingAssembly.GetName().Name;
            // For example, assembly "Foo", version "1.2" and product "Bar" give "Foo v1.2 by Bar".
            _title = String.Concat(assemblyName, " v",
                                   _config.Version,
                                   " by ", _config.ProductName);
            // The comparison ignores case, so "foo.exe" with assembly "Foo" passes. On a mismatch
            // the warning always appears, but startup stops only when the config file is missing,
            // because by default that file's name follows the executable's name.
            if (!String.Equals(fileStem, assemblyName, StringComparison.OrdinalIgnoreCase))
            {
                var configFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
                var configExists = File.Exists(configFile);
                var details = "Please start the program from a proper installation.";
                if (!configExists)
                    details = "Config file " + Path.GetFileName(configFile) + " was not found.";
                MessageBox.Show(string.Concat(new[]
                                              {
                                                  "Assembly name: ", assemblyName,
                                                  Environment.NewLine + "Program file name: ", fileStem,
                                                  Environment.NewLine + Environment.NewLine, details
                                              }),
                                "Incorrect program file name",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (!configExists)
                    return;
            }
            // Must run before the form is created, because the unhandled exception mode, visual
            // styles and text rendering default must be set before the first window exists.
            Initialize(launchArgument);
            App.Naming.Diagnostics.Logger.Write("Starting from: ", _basePath,
                                                                                 false);
            App.Naming.Diagnostics.Logger.Write("Startup",
                                                                                 "Launching: " + _title,
                                                                                 false);
            var form = formFactory.Invoke();
            // Made once the window exists, so it watches the window's thread through its context.
            new App.Naming.Watchdog();
            Application.Run(form);
        }

        private void Initialize(string launchArgument)
        {
            SetGuiAndCurrentCultureForThisThread();
            // The subfolder is chosen by process bitness, so native libraries that match the
            // process architecture are found.
            if (Environment.Is64BitProcess)
                SetDllDirectory("x64");
            else
                SetDllDirectory("x86");
            App.Naming.ErrorHandlers.ApplicationInfo = _title;
            App.Naming.ErrorHandlers.DataPath = _basePath;
            // The flag file is looked up relative to the current working directory. When it
            // exists, UI-thread exceptions propagate instead of going to the ThreadException
            // handler.
            if (ThrowExceptionsRequested())
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException, false);
            AppDomain.CurrentDomain.UnhandledException +=
                App.Naming.ErrorHandlers.OnUnhandledException;
            Application.ThreadException += App.Naming.ErrorHandlers.OnThreadException;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            App.Naming.AppSession.Instance.StartSession(launchArgument, _config);
        }

        private static void SetGuiAndCurrentCultureForThisThread()
        {
            // en-US is set as the default for new threads, for this thread and for Windows Forms,
            // so formatting does not depend on the machine's locale.
            var culture = new System.Globalization.CultureInfo("en-US");
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = culture;
            System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = culture;
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            System.Windows.Forms.Application.CurrentCulture = culture;
        }

        private static bool ThrowExceptionsRequested()
        {
            return File.Exists("ThrowExceptions.flag");
        }

        public static void Log(Exception exception)
        {
            App.Naming.Diagnostics.Logger.Write(string.Empty, string.Empty,
                                                                                 exception,
                                                                                 false,
                                                                                 false,
                                                                                 false);
        }

        public static void Log(string message)
        {
            App.Naming.Diagnostics.Logger.Write(string.Empty, message,
                                                                                 false);
        }

        public static void Log(string message, Exception exception)
        {
            App.Naming.Diagnostics.Logger.Write(string.Empty, message,
                                                                                 exception,
                                                                                 false,
                                                                                 false,
                                                                                 false);
        }

        private readonly App.Naming.IProductInfo _config;

        private readonly App.Naming.MainWindowHost _splash;

        /// <summary>
        /// Assigned in Run before Initialize reads it, so it is null until Run is called.
        /// </summary>
        private string _title;

        private string _basePath;
    }
}
