using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using ObdeTro;

namespace Dispatch
{
	// The start of ZenreVio-CDU: its own start (Dispatch.ErrorReporter.Report<T>) is hidden, so
	// this is the shortest one that opens the CDU window through the plain launcher.
	static class Program
	{
		[STAThread]
		static void Main()
		{
			// Numbers are written and read the same way whatever the machine's regional settings.
			CultureInfo culture = CultureInfo.GetCultureInfo("en-US");
			Thread.CurrentThread.CurrentCulture = culture;
			Thread.CurrentThread.CurrentUICulture = culture;
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
			Application.ThreadException += CrashSettings.HandleThreadException;
			AppDomain.CurrentDomain.UnhandledException += CrashSettings.HandleUnhandledException;
			new global::ErrorReporter(new ApplicationSettings { ReportVersion = ProtocolData.release, ReportBuild = ProtocolData.build.ToString() }).CreateForm<CduForm>("ZenreVio-CDU");
		}
	}
}
