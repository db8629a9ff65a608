/*
 * Task states numbered 0 to 3: pending, succeeded, faulted or canceled.
 */
namespace Dispatch
{
	internal enum TaskState
	{
		Pending,
		Succeeded,
		Faulted,
		Canceled
	}
}
