using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace App.Naming
{
    /// <summary>The startup task that ContainerFactory registers: it runs the main window in the message loop.</summary>
    internal interface IEventSink
    {
        void Run<TForm>(string args) where TForm : Form, new();

        void Run<TForm>(string args, Func<TForm> createForm) where TForm : Form;
    }

    /// <summary>Name, release and beta flag of the running product (ObdeTro.VersionService gives ProtocolData's).</summary>
    internal interface IProductInfo
    {
        string ProductName { get; }

        bool IsBeta { get; }

        string Version { get; }
    }

    /// <summary>Set up by the startup task before anything else; the source shows no more of it than the call.</summary>
    internal class MainWindowHost
    {
        public void Initialize()
        {
        }
    }

    /// <summary>Told the product at start; the source shows no more of it than the call.</summary>
    internal static class WindowManager
    {
        public static IProductInfo Product { get; private set; }

        public static void Initialize(IProductInfo productInfo)
        {
            Product = productInfo;
        }
    }

    /// <summary>Where the program keeps its files: the folder it starts from.</summary>
    internal static class PathProvider
    {
        public static string GetDataPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }

    /// <summary>Last-chance handlers the startup task hooks up: they write the exception to the log.</summary>
    internal static class ErrorHandlers
    {
        public static string ApplicationInfo;

        public static string DataPath;

        public static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Diagnostics.Logger.Write(ApplicationInfo, "Unhandled exception", e.ExceptionObject as Exception, false, false, false);
        }

        public static void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Diagnostics.Logger.Write(ApplicationInfo, "Thread exception", e.Exception, false, false, false);
        }
    }

    internal static class ShutdownHandler
    {
        /// <summary>The server's shutdown callback, when the settings allow it: shuts this computer down.</summary>
        public static void ShutdownHost()
        {
            System.Diagnostics.Process.Start("shutdown", "/s /t 0");
        }
    }
}

namespace App.Naming.Diagnostics
{
    /// <summary>The program's log: one line an entry in log.txt beside the program.</summary>
    internal class Logger
    {
        public static readonly Logger Instance = new Logger();

        private static readonly object sync = new object();

        public static void Write(string source, string message, bool show)
        {
            Write(source, message, null, show, false, false);
        }

        public static void Write(string source, string message, Exception exception, bool show, bool report, bool fatal)
        {
            var line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + source + ": " + message + (exception != null ? " " + exception : "") + Environment.NewLine;
            lock (sync)
            {
                File.AppendAllText(Path.Combine(PathProvider.GetDataPath(), "log.txt"), line);
            }
        }

        public void Error(string source, string message, Exception exception, bool show, bool report, bool fatal)
        {
            Write(source, message, exception, show, report, fatal);
        }
    }
}
