/*
 * Shows a form after a series of startup checks, and offers static wrappers for logging, tasks,
 * assembly and AppDomain queries, message boxes, exception handling setup and culture settings.
 * Report reads the simulator version, queues a short delayed continuation and builds a multi-line
 * client version string. It then compares the entry assembly's title with its version text and may
 * show a warning or stop. Finally it calls ApplyDllDirectory, makes two calls on
 * _pbvNiUdf1H9yzcxrz81hNUzWfVG and shows the form. Every wrapper looks up its routine by a fixed
 * number in Module1.Invoke, casts it to a private delegate type and calls it, rethrowing any
 * exception unchanged.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Dispatch
{
	internal class ErrorReporter : IErrorHandler
	{
		/// <summary>
		/// Supplies the Name and Description that Report joins into _clientVersion.
		/// </summary>
		private readonly IRuntimeInfo _runtimeInfo;

		/// <summary>
		/// _clientVersion and _simulatorVersion are set on each Report call and stay null until the
		/// first one.
		/// </summary>
		private string _clientVersion;

		private string _simulatorVersion;

		/// <summary>
		/// Win32 SetDllDirectory adds a folder to the process's DLL search path. Because
		/// SetLastError is true, the Win32 error code can be read after a false result.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "SetDllDirectory", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern bool SetDllDirectory(string lpPathName);

		public ErrorReporter(IRuntimeInfo runtimeInfo)
		{
			_runtimeInfo = runtimeInfo;
		}

		/// <summary>
		/// Overload for form types with a parameterless constructor. The form is built lazily
		/// through the factory, so an early return in Report never creates it.
		/// </summary>
		public void Report<T>(string bundleHash) where T : Form, new()
		{
			Report(bundleHash, () => new T());
		}

		public void Report<T>(string bundleHash, Func<T> createForm) where T : Form
		{
			// The ?? turns a null version into an empty string, so the later call that passes
			// _simulatorVersion never gets null.
			_simulatorVersion = SimulatorInfo._EQXbqu0OmTEsZJk4Kw1ciIH7QSx() ?? "";
			// The two calls are handed to ContinueWithTask together with the task from
			// StartDelayedTask(1). The lambda ignores its Task argument.
			ContinueWithTask(StartDelayedTask(1), delegate
			{
				_hZHHNQsXxaUZogGaXQnxvfc72Vg._36WKkGAbGqUhyPEuluHModA2yXAb();
				_Sx9yafqqIJt9hOpWsDEXrMjlt8f._36WKkGAbGqUhyPEuluHModA2yXAb();
			});
			Assembly assembly = GetEntryAssembly();
			string titleText = NormalizePath(GetAssemblyTitle(assembly));
			string versionText = GetVersionText(GetAssemblyIdentity(assembly));
			// Five parts are joined in this order: the version text, a fixed string, the runtime
			// name, another fixed string and the runtime description. This must happen before the
			// LoadTextFile call below, which reads _clientVersion.
			_clientVersion = JoinLines(new string[5]
			{
				versionText,
				Module1.aab<string>(1413452739u),
				_runtimeInfo.Name,
				Module1.aaa<string>(3624307585u),
				_runtimeInfo.Description
			});
			// The warning is skipped when the title and version text are equal under the
			// comparison passed here. With OrdinalIgnoreCase, texts that differ only in letter
			// case count as equal.
			if (!EqualsIgnoreCase(titleText, versionText, StringComparison.OrdinalIgnoreCase))
			{
				// The path comes from the current AppDomain's setup info. Whether DirectoryExists
				// finds it decides both which hint is shown and whether Report goes on.
				string configPath = GetConfigFilePath(GetSetupInfo(GetCurrentAppDomain()));
				bool exists = DirectoryExists(configPath);
				string hint = Module1.aae<string>(2086199558u);
				if (!exists)
				{
					// When the path check fails, the hint is rebuilt around only the file-name
					// part of the path, placed between two fixed strings.
					hint = FormatPath(Module1.aaa<string>(2913378404u), GetFileNameOnly(configPath), Module1.aac<string>(3121201800u));
				}
				ShowMessage(JoinLines(new string[6]
				{
					Module1.aac<string>(4282089066u),
					versionText,
					Module1.aae<string>(176505385u),
					titleText,
					Module1.aad<string>(2785259509u),
					hint
				}), Module1.aae<string>(833206625u), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				// The warning is shown in both cases, but Report stops here only when the path
				// check failed. Otherwise it goes on after ShowMessage returns.
				if (!exists)
				{
					return;
				}
			}
			// ApplyDllDirectory runs before the two calls and before the form is created, and the
			// first of the two calls receives the simulator version read at the start.
			ApplyDllDirectory(bundleHash);
			_pbvNiUdf1H9yzcxrz81hNUzWfVG._vAwxbvNULTvf3Y1azhh7NgCSyWk._Z7pNaflVb4csRR04d4M0p6QcypA(Module1.aae<string>(251990731u), _simulatorVersion, false);
			_pbvNiUdf1H9yzcxrz81hNUzWfVG._vAwxbvNULTvf3Y1azhh7NgCSyWk._Z7pNaflVb4csRR04d4M0p6QcypA(Module1.aaa<string>(467509152u), LoadTextFile(Module1.aaa<string>(2069833399u), _clientVersion), false);
			// createForm is called only here, so no form exists on any path that returned early.
			ShowForm(createForm());
		}

		/// <summary>
		/// The delegate type takes the reporter as its first argument, so the looked-up routine
		/// receives this instance along with bundleHash.
		/// </summary>
		private void ApplyDllDirectory(string bundleHash)
		{
			try
			{
				((ReportErrorHandler)Module1.Invoke.Invoke(3428)).Invoke(this, bundleHash);
			}
			catch
			{
				throw;
			}
		}

		private static void NotifyUser()
		{
			try
			{
				((NotifyUserHandler)Module1.Invoke.Invoke(3429)).Invoke();
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns the routine's bool result unchanged; an exception from the lookup, the cast or
		/// the routine reaches the caller as is.
		/// </summary>
		private static bool ShouldSendReport()
		{
			try
			{
				return ((ShouldSendReportHandler)Module1.Invoke.Invoke(3430)).Invoke();
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Three Log overloads, for an exception, a message, or both. Each goes to its own routine
		/// number, so changing one overload does not affect the others.
		/// </summary>
		public static void Log(Exception e)
		{
			try
			{
				((LogExceptionHandler)Module1.Invoke.Invoke(3431)).Invoke(e);
			}
			catch
			{
				throw;
			}
		}

		public static void Log(string message)
		{
			try
			{
				((LogMessageHandler)Module1.Invoke.Invoke(3432)).Invoke(message);
			}
			catch
			{
				throw;
			}
		}

		public static void Log(string message, Exception ex)
		{
			try
			{
				((LogErrorHandler)Module1.Invoke.Invoke(3433)).Invoke(message, ex);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Report uses this task, with an argument of 1, only as the antecedent for
		/// ContinueWithTask.
		/// </summary>
		internal static Task StartDelayedTask(int milliseconds)
		{
			try
			{
				return ((StartDelayedTaskHandler)Module1.Invoke.Invoke(3434)).Invoke(milliseconds);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns whatever Task the routine produces. Report discards it, so a fault in the
		/// continuation is not observed there.
		/// </summary>
		internal static Task ContinueWithTask(Task task, Action<Task> continuation)
		{
			try
			{
				return ((ContinueWithTaskHandler)Module1.Invoke.Invoke(3435)).Invoke(task, continuation);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// GetEntryAssembly, GetAssemblyTitle, GetAssemblyIdentity and GetVersionText form the
		/// chain Report uses to get the title and version texts it compares.
		/// </summary>
		internal static Assembly GetEntryAssembly()
		{
			try
			{
				return ((GetEntryAssemblyHandler)Module1.Invoke.Invoke(3436)).Invoke();
			}
			catch
			{
				throw;
			}
		}

		internal static string GetAssemblyTitle(Assembly assembly)
		{
			try
			{
				return ((GetAssemblyTitleHandler)Module1.Invoke.Invoke(3437)).Invoke(assembly);
			}
			catch
			{
				throw;
			}
		}

		internal static string NormalizePath(string path)
		{
			try
			{
				return ((NormalizePathHandler)Module1.Invoke.Invoke(3438)).Invoke(path);
			}
			catch
			{
				throw;
			}
		}

		internal static AssemblyName GetAssemblyIdentity(Assembly assembly)
		{
			try
			{
				return ((GetAssemblyIdentityHandler)Module1.Invoke.Invoke(3439)).Invoke(assembly);
			}
			catch
			{
				throw;
			}
		}

		internal static string GetVersionText(AssemblyName assemblyName)
		{
			try
			{
				return ((GetVersionTextHandler)Module1.Invoke.Invoke(3440)).Invoke(assemblyName);
			}
			catch
			{
				throw;
			}
		}

		internal static string JoinLines(string[] parts)
		{
			try
			{
				return ((JoinLinesHandler)Module1.Invoke.Invoke(3441)).Invoke(parts);
			}
			catch
			{
				throw;
			}
		}

		internal static bool EqualsIgnoreCase(string first, string second, StringComparison comparison)
		{
			try
			{
				return ((EqualsIgnoreCaseHandler)Module1.Invoke.Invoke(3442)).Invoke(first, second, comparison);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// GetCurrentAppDomain, GetSetupInfo and GetConfigFilePath are chained in Report to get the
		/// path passed to DirectoryExists.
		/// </summary>
		internal static AppDomain GetCurrentAppDomain()
		{
			try
			{
				return ((GetCurrentAppDomainHandler)Module1.Invoke.Invoke(3443)).Invoke();
			}
			catch
			{
				throw;
			}
		}

		internal static AppDomainSetup GetSetupInfo(AppDomain domain)
		{
			try
			{
				return ((GetSetupInfoHandler)Module1.Invoke.Invoke(3444)).Invoke(domain);
			}
			catch
			{
				throw;
			}
		}

		internal static string GetConfigFilePath(AppDomainSetup setup)
		{
			try
			{
				return ((GetConfigFilePathHandler)Module1.Invoke.Invoke(3445)).Invoke(setup);
			}
			catch
			{
				throw;
			}
		}

		internal static bool DirectoryExists(string path)
		{
			try
			{
				return ((DirectoryExistsHandler)Module1.Invoke.Invoke(3446)).Invoke(path);
			}
			catch
			{
				throw;
			}
		}

		internal static string GetFileNameOnly(string path)
		{
			try
			{
				return ((GetFileNameOnlyHandler)Module1.Invoke.Invoke(3447)).Invoke(path);
			}
			catch
			{
				throw;
			}
		}

		internal static string FormatPath(string prefix, string path, string suffix)
		{
			try
			{
				return ((FormatPathHandler)Module1.Invoke.Invoke(3448)).Invoke(prefix, path, suffix);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns the DialogResult from the routine; Report ignores it and decides whether to go
		/// on only from the earlier path check.
		/// </summary>
		internal static DialogResult ShowMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			try
			{
				return ((ShowMessageHandler)Module1.Invoke.Invoke(3449)).Invoke(text, caption, buttons, icon);
			}
			catch
			{
				throw;
			}
		}

		internal static string LoadTextFile(string format, string value)
		{
			try
			{
				return ((LoadTextFileHandler)Module1.Invoke.Invoke(3450)).Invoke(format, value);
			}
			catch
			{
				throw;
			}
		}

		internal static void ShowForm(Form form)
		{
			try
			{
				((ShowFormHandler)Module1.Invoke.Invoke(3451)).Invoke(form);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The wrappers from here to the end cover application setup: an interactivity query, the
		/// unhandled-exception mode, registration of AppDomain and thread exception handlers,
		/// visual styles and text rendering.
		/// </summary>
		internal static bool IsInteractive()
		{
			try
			{
				return ((IsInteractiveHandler)Module1.Invoke.Invoke(3452)).Invoke();
			}
			catch
			{
				throw;
			}
		}

		internal static void SetUnhandledExceptionMode(UnhandledExceptionMode mode, bool threadScope)
		{
			try
			{
				((SetUnhandledExceptionModeHandler)Module1.Invoke.Invoke(3453)).Invoke(mode, threadScope);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Takes the AppDomain explicitly, so the handler can be registered on a domain other than
		/// the current one.
		/// </summary>
		internal static void AddUnhandledExceptionHandler(AppDomain domain, UnhandledExceptionEventHandler handler)
		{
			try
			{
				((UnhandledExceptionRegistrar)Module1.Invoke.Invoke(3454)).Invoke(domain, handler);
			}
			catch
			{
				throw;
			}
		}

		internal static void AddThreadExceptionHandler(ThreadExceptionEventHandler handler)
		{
			try
			{
				((ThreadExceptionRegistrar)Module1.Invoke.Invoke(3455)).Invoke(handler);
			}
			catch
			{
				throw;
			}
		}

		internal static void EnableVisualStyles()
		{
			try
			{
				((EnableVisualStylesHandler)Module1.Invoke.Invoke(3456)).Invoke();
			}
			catch
			{
				throw;
			}
		}

		internal static void SetCompatibleTextRendering(bool enabled)
		{
			try
			{
				((SetCompatibleTextRenderingHandler)Module1.Invoke.Invoke(3457)).Invoke(enabled);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The culture wrappers set the culture for the current culture, the UI culture, a given
		/// thread and the default culture separately, so each one must be called to cover its own
		/// scope.
		/// </summary>
		internal static CultureInfo GetCulture(string name)
		{
			try
			{
				return ((GetCultureHandler)Module1.Invoke.Invoke(3458)).Invoke(name);
			}
			catch
			{
				throw;
			}
		}

		internal static void SetCurrentCulture(CultureInfo culture)
		{
			try
			{
				((SetCurrentCultureHandler)Module1.Invoke.Invoke(3459)).Invoke(culture);
			}
			catch
			{
				throw;
			}
		}

		internal static void SetCurrentUICulture(CultureInfo culture)
		{
			try
			{
				((SetCurrentUICultureHandler)Module1.Invoke.Invoke(3460)).Invoke(culture);
			}
			catch
			{
				throw;
			}
		}

		internal static Thread GetCurrentThread()
		{
			try
			{
				return ((GetCurrentThreadHandler)Module1.Invoke.Invoke(3461)).Invoke();
			}
			catch
			{
				throw;
			}
		}

		internal static void SetThreadCulture(Thread thread, CultureInfo culture)
		{
			try
			{
				((SetThreadCultureHandler)Module1.Invoke.Invoke(3462)).Invoke(thread, culture);
			}
			catch
			{
				throw;
			}
		}

		internal static void SetThreadUICulture(Thread thread, CultureInfo culture)
		{
			try
			{
				((SetThreadUICultureHandler)Module1.Invoke.Invoke(3463)).Invoke(thread, culture);
			}
			catch
			{
				throw;
			}
		}

		internal static void SetDefaultCulture(CultureInfo culture)
		{
			try
			{
				((SetDefaultCultureHandler)Module1.Invoke.Invoke(3464)).Invoke(culture);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Each private delegate type fixes the signature the looked-up routine must have. A
		/// routine of another type makes the cast throw InvalidCastException, and a null lookup
		/// result makes the Invoke call throw NullReferenceException.
		/// </summary>
		private delegate void UnhandledExceptionRegistrar(AppDomain domain, UnhandledExceptionEventHandler handler);

		private delegate void ThreadExceptionRegistrar(ThreadExceptionEventHandler handler);

		private delegate void EnableVisualStylesHandler();

		private delegate void SetCompatibleTextRenderingHandler(bool enabled);

		private delegate CultureInfo GetCultureHandler(string name);

		private delegate void SetCurrentCultureHandler(CultureInfo culture);

		private delegate void SetCurrentUICultureHandler(CultureInfo culture);

		private delegate Thread GetCurrentThreadHandler();

		private delegate void SetThreadCultureHandler(Thread thread, CultureInfo culture);

		private delegate void SetThreadUICultureHandler(Thread thread, CultureInfo culture);

		private delegate void ReportErrorHandler(ErrorReporter reporter, string bundleHash);

		private delegate void SetDefaultCultureHandler(CultureInfo culture);

		private delegate void NotifyUserHandler();

		private delegate bool ShouldSendReportHandler();

		private delegate void LogExceptionHandler(Exception e);

		private delegate void LogMessageHandler(string message);

		private delegate void LogErrorHandler(string message, Exception ex);

		private delegate Task StartDelayedTaskHandler(int milliseconds);

		private delegate Task ContinueWithTaskHandler(Task task, Action<Task> continuation);

		private delegate Assembly GetEntryAssemblyHandler();

		private delegate string GetAssemblyTitleHandler(Assembly assembly);

		private delegate string NormalizePathHandler(string path);

		private delegate AssemblyName GetAssemblyIdentityHandler(Assembly assembly);

		private delegate string GetVersionTextHandler(AssemblyName assemblyName);

		private delegate string JoinLinesHandler(string[] parts);

		private delegate bool EqualsIgnoreCaseHandler(string first, string second, StringComparison comparison);

		private delegate AppDomain GetCurrentAppDomainHandler();

		private delegate AppDomainSetup GetSetupInfoHandler(AppDomain domain);

		private delegate string GetConfigFilePathHandler(AppDomainSetup setup);

		private delegate bool DirectoryExistsHandler(string path);

		private delegate string GetFileNameOnlyHandler(string path);

		private delegate string FormatPathHandler(string prefix, string path, string suffix);

		private delegate DialogResult ShowMessageHandler(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);

		private delegate string LoadTextFileHandler(string format, string value);

		private delegate void ShowFormHandler(Form form);

		private delegate bool IsInteractiveHandler();

		private delegate void SetUnhandledExceptionModeHandler(UnhandledExceptionMode mode, bool threadScope);
	}
}
