using System;
using System.IO;
using System.Reflection;

// The members of the plain launcher (ErrorReporter.cs) that are not in the first commit. Its
// hidden twin, Dispatch.ErrorReporter in 003, shows what each one is for.
partial class ErrorReporter
{
	/// <summary>
	/// The folder the assembly was loaded from according to its code base; the launcher warns when
	/// it differs from the folder Assembly.Location gives (a shadow copy or a moved program).
	/// </summary>
	private static string FormatAssemblyName(AssemblyName name)
	{
		return Path.GetDirectoryName(new Uri(name.CodeBase).LocalPath);
	}

	private static bool PathExists(string path)
	{
		return Directory.Exists(path);
	}

	private static string FormatMessage(string prefix, string value, string suffix)
	{
		return prefix + value + suffix;
	}

	/// <summary>Only the last part of the path is shown in the warning.</summary>
	private static string NormalizeValue(string path)
	{
		return Path.GetFileName(path);
	}

	/// <summary>Native DLLs are looked up beside the program.</summary>
	private void PrepareStartup(string formName)
	{
		if (Environment.OSVersion.Platform == PlatformID.Win32NT)
		{
			SetDllDirectory(AppDomain.CurrentDomain.BaseDirectory);
		}
	}
}

/// <summary>The version and build the launcher writes to the log.</summary>
internal class ApplicationSettings
{
	public string ReportVersion = "";

	public string ReportBuild = "";
}

/// <summary>Where the program's log is written: the logger's folder, or null if unknown.</summary>
internal static class LogLocator
{
	internal static string GetLogPath()
	{
		return null;
	}
}

/// <summary>
/// Start-up calls the launcher queues on a delayed task. What they did is not in the first commit
/// (their twins in 003 are names defined nowhere); here they do nothing.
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
