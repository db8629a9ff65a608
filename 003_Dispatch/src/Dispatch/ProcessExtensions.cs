/*
 * Process and window-handle helpers that each fetch a delegate from Module1.Invoke by a fixed
 * number (2672–2678), cast it to a matching private delegate type and pass their arguments on. The
 * only shared state is DefaultTimeout, which the parameterless WaitForExit supplies to the
 * TimeSpan overload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Dispatch
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal static class ProcessExtensions
	{
		private delegate string IntPtrFormatHandler(IntPtr p0, int p1);

		private delegate IntPtr IntPtrHandler(IntPtr p0);

		/// <summary>
		/// The nullable return lets the delegate report no handle with null, separately from
		/// IntPtr.Zero.
		/// </summary>
		private delegate IntPtr? MainWindowHandleGetter(Process p0);

		private delegate void ProcessWaitHandler(Process p0, TimeSpan p1);

		private delegate void ProcessIdsWaitHandler(int p0, ISet<int> p1, TimeSpan p2);

		private delegate void ProcessIdWaitHandler(int p0, TimeSpan p1);

		/// <summary>
		/// The int result and the out text both come from the delegate, which must assign output
		/// before returning.
		/// </summary>
		private delegate int ProcessStartHandler(string p0, string p1, TimeSpan p2, out string p3);

		/// <summary>
		/// Thirty seconds, used only when WaitForExit is called without a timeout.
		/// </summary>
		private static readonly TimeSpan DefaultTimeout = TimeSpan.FromSeconds(30.0);

		internal static string FormatHandle(this IntPtr handle, int length)
		{
			try
			{
				return ((IntPtrFormatHandler)Module1.Invoke(2672))(handle, length);
			}
			catch
			{
				throw;
			}
		}

		private static IntPtr ResolveHandle(IntPtr handle)
		{
			try
			{
				return ((IntPtrHandler)Module1.Invoke(2673))(handle);
			}
			catch
			{
				throw;
			}
		}

		public static IntPtr? GetMainWindowHandle(this Process process)
		{
			try
			{
				return ((MainWindowHandleGetter)Module1.Invoke(2674))(process);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Written as process.WaitForExit(), the call binds to Process's own parameterless method,
		/// because C# prefers instance methods over extensions; this overload runs only when called
		/// as ProcessExtensions.WaitForExit(process).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		public static void WaitForExit(this Process process)
		{
			WaitForExit(process, DefaultTimeout);
		}

		public static void WaitForExit(this Process process, TimeSpan timeout)
		{
			try
			{
				((ProcessWaitHandler)Module1.Invoke(2675))(process, timeout);
			}
			catch
			{
				throw;
			}
		}

		private static void WaitForProcessIds(int processId, ISet<int> processIds, TimeSpan timeout)
		{
			try
			{
				((ProcessIdsWaitHandler)Module1.Invoke(2676))(processId, processIds, timeout);
			}
			catch
			{
				throw;
			}
		}

		private static void WaitForProcessId(int processId, TimeSpan timeout)
		{
			try
			{
				((ProcessIdWaitHandler)Module1.Invoke(2677))(processId, timeout);
			}
			catch
			{
				throw;
			}
		}

		private static int StartProcess(string fileName, string arguments, TimeSpan timeout, out string output)
		{
			try
			{
				return ((ProcessStartHandler)Module1.Invoke(2678))(fileName, arguments, timeout, out output);
			}
			catch
			{
				throw;
			}
		}
	}
}
