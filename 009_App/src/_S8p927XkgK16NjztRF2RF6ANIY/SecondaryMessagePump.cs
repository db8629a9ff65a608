/*
 * A static constructor starts one named background thread, and GetSyncContext hands callers the
 * stored SynchronizationContext once readyEvent has been set.
 */
using System.Runtime.CompilerServices;
using System.Threading;

namespace _S8p927XkgK16NjztRF2RF6ANIY
{
	internal static class SecondaryMessagePump
	{
		private static Thread pumpThread;

		private static readonly ManualResetEventSlim readyEvent;

		private static SynchronizationContext syncContext;

		static SecondaryMessagePump()
		{
			readyEvent = new ManualResetEventSlim();
			// IsBackground lets the process end while this thread is still running.
			pumpThread = new Thread(Run)
			{
				Name = "SecondaryMessagePump",
				IsBackground = true
			};
			pumpThread.Start();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static SynchronizationContext GetSyncContext()
		{
			// Wait has no timeout, so every call blocks until readyEvent is set.
			readyEvent.Wait();
			return syncContext;
		}

		private static void Run()
		{
			try
			{
				((SecondaryMessagePump.MessagePumpHandler)(object)Module1.Invoke.Invoke(3190))();
			}
			catch
			{
				throw;
			}
		}

		private delegate void MessagePumpHandler();
	}
}
