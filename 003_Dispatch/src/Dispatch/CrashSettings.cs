/*
 * Holds crash-reporting settings and two handlers, one for UI-thread exceptions and one for
 * AppDomain-level unhandled exceptions. Their parameters match ThreadExceptionEventHandler and
 * UnhandledExceptionEventHandler, so they can be attached to those events. Each forwards its
 * arguments to a routine looked up by number in Module1.Invoke.
 */
using System;
using System.Threading;
using _S8p927XkgK16NjztRF2RF6ANIY;

namespace Dispatch
{
	internal class CrashSettings
	{
		/// <summary>
		/// Static, so it is created once when the class is first initialized and shared by all
		/// callers.
		/// </summary>
		private static readonly Logger _crashLog = new Logger("crashlog");

		/// <summary>
		/// Both settings start as empty strings rather than null, so a reader can use them without
		/// a null check.
		/// </summary>
		public static string SupportAddress { get; set; } = "";


		public static string ProductName { get; set; } = "";


		public static void HandleThreadException(object sender, ThreadExceptionEventArgs e)
		{
			try
			{
				((ThreadExceptionHandler)Module1.Invoke.Invoke(3467)).Invoke(sender, e);
			}
			catch
			{
				throw;
			}
		}

		public static void HandleUnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			try
			{
				((UnhandledExceptionHandler)Module1.Invoke.Invoke(3468)).Invoke(sender, e);
			}
			catch
			{
				throw;
			}
		}

		private delegate void ThreadExceptionHandler(object sender, ThreadExceptionEventArgs e);

		private delegate void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e);
	}
}
