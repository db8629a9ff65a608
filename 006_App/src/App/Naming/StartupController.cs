/*
 * Drives the startup of a Windows Forms application. Run sets up the window host and window
 * manager, builds an application info string and checks that the executable's file name matches
 * the assembly name. It then calls Initialize, which sets the culture, the native DLL directory,
 * the error handlers and visual styles, and starts the session. Only after that does Run create
 * the main form and block in Application.Run. The static Log helpers forward to
 * Diagnostics.Logger.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace App.Naming
{
    internal class StartupController : IEventSink
    {
        private readonly IProductInfo productInfo;

        private readonly MainWindowHost mainWindowHost;

        /// <summary>
        /// Run sets both fields before Initialize copies them into ErrorHandlers, so Initialize
        /// must not be called on its own.
        /// </summary>
        private string applicationInfo, dataPath;

        [DllImport("kernel32.dll", EntryPoint = "SetDllDirectory", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool SetDllDirectory(string lpPathName);

        public StartupController(IProductInfo productInfo, MainWindowHost mainWindowHost)
        {
            this.productInfo = productInfo;

            this.mainWindowHost = mainWindowHost;
        }

        public void Run<TForm>(string args) where TForm : Form, new()
        {
            Run(args, () => new TForm());
        }

        public void Run<TForm>(string args, Func<TForm> createForm) where TForm : Form
        {
            // A null data path becomes empty, so it can still be logged and handed to
            // ErrorHandlers.
            dataPath = PathProvider.GetDataPath() ?? "";

            mainWindowHost.Initialize();

            WindowManager.Initialize(productInfo);

            var assembly = Assembly.GetExecutingAssembly();

            var fileName = Path.GetFileNameWithoutExtension(assembly.Location);

            var assemblyName = assembly.GetName().Name;

            applicationInfo = string.Concat(assemblyName, Module1.gm<string>(4058874215u), productInfo.ProductName, Module1.gl<string>(4146815000u), productInfo.Version);

            // The comparison ignores case, so an assembly "App" loaded from "app.exe" passes. On a
            // real mismatch the warning is always shown. Startup continues only if the AppDomain
            // configuration file exists. Otherwise Run returns without initializing or creating a
            // form.
            if (!string.Equals(fileName, assemblyName, StringComparison.OrdinalIgnoreCase))
            {
                var configFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;

                var configExists = File.Exists(configFile);

                // The hint text depends on whether the configuration file exists; when it is
                // missing, the hint names that file.
                var hint = configExists ? Module1.gm<string>(316496457u) : Module1.go<string>(2957142112u) + Path.GetFileName(configFile) + Module1.gn<string>(151515376u);

                MessageBox.Show(string.Concat(Module1.gl<string>(4060957880u), assemblyName, Module1.gk<string>(1180477932u), fileName, Module1.gn<string>(699932523u), hint), Module1.gn<string>(1774187513u), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                if (!configExists) return;
            }

            Initialize(args);

            Diagnostics.Logger.Write(Module1.gl<string>(1186041857u), dataPath, false);

            Diagnostics.Logger.Write(Module1.gm<string>(270741536u), Module1.gm<string>(2610687281u) + applicationInfo, false);

            // createForm is called only here, after every setup step has succeeded, and
            // Application.Run blocks until that form closes.
            Application.Run(createForm());
        }

        private void Initialize(string args)
        {
            SetCulture();

            // The directory is chosen by process bitness, so native libraries are loaded for the
            // matching architecture.
            SetDllDirectory(Environment.Is64BitProcess ? Module1.gn<string>(1231928358u) : Module1.gl<string>(4248902286u));

            ErrorHandlers.ApplicationInfo = applicationInfo;

            ErrorHandlers.DataPath = dataPath;

            // The presence of a file switches Windows Forms to rethrow UI-thread exceptions
            // instead of raising ThreadException. This call must come before any window exists,
            // and that holds here because no form exists yet.
            if (ShouldThrowUnhandledExceptions()) Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException, false);

            AppDomain.CurrentDomain.UnhandledException += ErrorHandlers.OnUnhandledException;

            Application.ThreadException += ErrorHandlers.OnThreadException;

            Application.EnableVisualStyles();

            // This must also run before any window is created, which is why the form is only built
            // afterwards in Run.
            Application.SetCompatibleTextRenderingDefault(false);

            AppSession.Instance.StartSession(args, productInfo);
        }

        /// <summary>
        /// One fixed culture is applied to the current thread, to the defaults for threads that
        /// don't set their own, and to Application. Formatting and parsing therefore don't follow
        /// the user's regional settings.
        /// </summary>
        private static void SetCulture()
        {
            var culture = new CultureInfo(Module1.gn<string>(2304130684u));

            CultureInfo.DefaultThreadCurrentCulture = culture;

            CultureInfo.DefaultThreadCurrentUICulture = culture;

            var thread = System.Threading.Thread.CurrentThread;

            thread.CurrentCulture = culture;

            thread.CurrentUICulture = culture;

            Application.CurrentCulture = culture;
        }

        private static bool ShouldThrowUnhandledExceptions()
        {
            return File.Exists(Module1.go<string>(4104250154u));
        }

        public static void Log(Exception exception)
        {
            Diagnostics.Logger.Write(string.Empty, string.Empty, exception, false, false, false);
        }

        public static void Log(string message)
        {
            Diagnostics.Logger.Write(string.Empty, message, false);
        }

        public static void Log(string message, Exception exception)
        {
            Diagnostics.Logger.Write(string.Empty, message, exception, false, false, false);
        }
    }
}
