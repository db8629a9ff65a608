/*
 * Outcome of an operation; None, at zero, means no outcome.
 */
namespace App.Diagnostics {
internal enum OperationResult {
None = 0,
Completed = 1,
Error = 2,
TimedOut = 3,
Aborted = 4



}}
