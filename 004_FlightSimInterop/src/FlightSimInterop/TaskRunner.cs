/*
 * Runs an async function to completion on the calling thread and returns its result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace FlightSimInterop;

internal static class TaskRunner
{
	private static readonly TaskFactory _taskFactory = new TaskFactory(CancellationToken.None, TaskCreationOptions.None, TaskContinuationOptions.None, TaskScheduler.Default);

	public static T RunSync<T>(Func<Task<T>> function)
	{
		// Starting the function on the default scheduler keeps its awaits off the caller's
		// synchronization context. GetResult rethrows the first exception unwrapped rather than as
		// an AggregateException.
		return _taskFactory.StartNew(function).Unwrap().GetAwaiter()
			.GetResult();
	}
}
