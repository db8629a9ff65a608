/*
 * Task status codes; Pending is 0, followed by the succeeded, faulted and canceled outcomes.
 */
namespace App.Sequences
{
    internal enum TaskState
    {
        Pending = 0,
        Succeeded = 1,
        Faulted = 2,
        Canceled = 3
    }
}
