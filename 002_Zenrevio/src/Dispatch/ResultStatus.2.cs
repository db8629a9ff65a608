/*
 * Reports an operation outcome as COMPLETED, 0, or FAILED, 1.
 */
namespace Dispatch
{
    internal enum ResultStatus
    {
        COMPLETED = 0,
        FAILED = 1
    }
}
