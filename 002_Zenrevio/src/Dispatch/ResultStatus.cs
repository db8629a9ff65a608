/*
 * Explicit values, so a default ResultStatus reads as Success.
 */
namespace Dispatch;

internal enum ResultStatus
{
    Success = 0,
    Partial = 1,
    Failure = 2
}
