/*
 * Operation outcomes: none, completed, error, timed out or aborted.
 */
namespace DictionaryViews
{
    internal enum OperationStatus
    {
        None = 0,
        Completed = 1,
        Error = 2,
        TimedOut = 3,
        Aborted = 4,
    }
}
