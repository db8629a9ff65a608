namespace App.Actions
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Runs startup once per process: checks the program file name, sets culture, native folder and
    /// crash handlers, then blocks in the message loop until the main form closes.
    /// </summary>
    internal class Bootstrapper : IStartupTask
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool SetDllDirectory(string lpPathName);

        public Bootstrapper(AppConfig config,
                            SplashWindow splash)
        {
            this._config = config;
            this._splash = splash;
        }

        public void LaunchForm<TForm>(string launchArgument)
                                                        where TForm : Form, new()
        {
            LaunchForm<TForm>(launchArgument,
                              () => new TForm());
        }

        /// <summary>
        /// The factory runs only after culture, visual styles and handlers are set, so the form is
        /// built under those settings.
        /// </summary>
        public void LaunchForm<TForm>(string launchArgument,
                                      Func<TForm> formFactory)
                                                        where TForm : Form
        {
            // A null base path becomes an empty string so the title and log lines never hold null.
            _basePath = PathResolver._A6OFRngrEy6hiR4CUHb0hdrYuvD() ?? "";
            _splash._JpFUlqgNBc2cNmVcMyXftLbF9uz();
            StartupCleaner._W2VhNDYoehukZ6TgcSK2SktePA(_config);
            var executingAssembly = Assembly.GetExecutingAssembly();
            var fileStem = Path.GetFileNameWithoutExtension(executingAssembly.Location);
            var assemblyName = executingAssembly.GetName().Name;
            _title = String.Concat(assemblyName, " v",
                                   _config._SagrQw8CIwngeukxZENrIGMBDfF,
                                   " by ", _config._hypD0a2PkU27T3oTvLCf1ovTIZu);
            // A renamed executable looks for a config file named after itself, so the name check
            // also reveals a missing config.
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
            // The title must be built before this call, because Initialize copies it to the crash
            // handler host.
            Initialize(launchArgument);
            LogServices._vonGkhVCaKXTINSgU4APMQ2zbNA._9RyqB2dOqPHHoGgC4KyfuUfDfDW("Starting from: ", _basePath,
                                                                                 false);
            LogServices._vonGkhVCaKXTINSgU4APMQ2zbNA._9RyqB2dOqPHHoGgC4KyfuUfDfDW("Startup",
                                                                                 "Launching: " + _title,
                                                                                 false);
            Application.Run(formFactory.Invoke());
        }

        private void Initialize(string launchArgument)
        {
            // Sets the defaults too, so threads started later and this thread all format numbers
            // and dates the same way.
            SetGuiAndCurrentCultureForThisThread();
            // The folder is relative, so native libraries resolve against the working directory;
            // the x64 or x86 subfolder must match the process bitness or loading fails.
            if (Environment.Is64BitProcess)
                SetDllDirectory("x64");
            else
                SetDllDirectory("x86");
            _4ipF0screxz1y4tCM4Ym7K1DFbP._SagrQw8CIwngeukxZENrIGMBDfF = _title;
            _4ipF0screxz1y4tCM4Ym7K1DFbP._l9ryrOAOdCBF5jy5bYFT16aR1PN = _basePath;
            // When the flag file is present in the working directory, UI thread exceptions
            // propagate instead of going to ThreadException. The call must run before any window
            // is created.
            if (ThrowExceptionsRequested())
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException, false);
            AppDomain.CurrentDomain.UnhandledException +=
                _4ipF0screxz1y4tCM4Ym7K1DFbP._8yvd8TUwaDxDYaV1qpbT5Q2yKiD;
            Application.ThreadException += _4ipF0screxz1y4tCM4Ym7K1DFbP._BrG7IdbpwNt5cAL9HZ9PccrdDYq;
            // Both rendering calls must precede creating any window, or Windows Forms throws.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The update check runs before the main form exists.
            UpdateHost._IF2mPvtj4IUm4sMqdChCXlgxlEl._9sCl6HJWDRp15Z9iDCxptV5Asim(launchArgument, _config);
        }

        private static void SetGuiAndCurrentCultureForThisThread()
        {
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
            LogServices._vonGkhVCaKXTINSgU4APMQ2zbNA._9RyqB2dOqPHHoGgC4KyfuUfDfDW(string.Empty, string.Empty,
                                                                                 exception,
                                                                                 false,
                                                                                 false,
                                                                                 false);
        }

        public static void Log(string message)
        {
            LogServices._vonGkhVCaKXTINSgU4APMQ2zbNA._9RyqB2dOqPHHoGgC4KyfuUfDfDW(string.Empty, message,
                                                                                 false);
        }

        public static void Log(string message, Exception exception)
        {
            LogServices._vonGkhVCaKXTINSgU4APMQ2zbNA._9RyqB2dOqPHHoGgC4KyfuUfDfDW(string.Empty, message,
                                                                                 exception,
                                                                                 false,
                                                                                 false,
                                                                                 false);
        }

        private readonly AppConfig _config;

        private readonly SplashWindow _splash;

        private string _title;

        private string _basePath;
    }
}
