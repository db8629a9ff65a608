using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// The version and build the launcher names in its start-up log line.
/// </summary>
internal class ApplicationSettings
{
    public string ReportVersion;
    public string ReportBuild;
}

internal static class LogLocator
{
    /// <summary>
    /// The folder the program starts from, named in the start-up log.
    /// </summary>
    internal static string GetLogPath()
    {
        return AppDomain.CurrentDomain.BaseDirectory;
    }
}

/// <summary>
/// Set-up the launcher runs beside the window; no caller or file says what more it does.
/// </summary>
internal static class ThreadSync
{
    internal static void Initialize()
    {
    }
}

internal static class ProcessInitializer
{
    internal static void Initialize()
    {
    }
}

partial class ErrorReporter
{
    private static string FormatAssemblyName(AssemblyName name)
    {
        return name.Name;
    }

    private static bool PathExists(string path)
    {
        return Directory.Exists(path);
    }

    private static string FormatMessage(string before, string value, string after)
    {
        return string.Concat(before, value, after);
    }

    private static string NormalizeValue(string path)
    {
        return Path.GetFileName(path.TrimEnd(Path.DirectorySeparatorChar));
    }

    /// <summary>
    /// Culture, crash handling and rendering defaults, set before any window exists.
    /// </summary>
    internal void PrepareStartup(string formName)
    {
        CultureInfo culture = new CultureInfo("en-US");
        CultureInfo.DefaultThreadCurrentCulture = culture;
        CultureInfo.DefaultThreadCurrentUICulture = culture;
        Thread.CurrentThread.CurrentCulture = culture;
        Thread.CurrentThread.CurrentUICulture = culture;
        // With the flag file in the working directory, exceptions on the window thread propagate.
        if (File.Exists("ThrowExceptions.flag"))
        {
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException, false);
        }
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
    }
}

namespace _S8p927XkgK16NjztRF2RF6ANIY
{
    /// <summary>
    /// A log entry handed to the logger's dispatch; its members live in the hidden bodies.
    /// </summary>
    internal class LogEntry
    {
    }
}

/// <summary>
/// Run last by the panel window's constructor; no caller or file says what it starts.
/// </summary>
internal class Bootstrapper
{
    public void Run()
    {
    }
}
