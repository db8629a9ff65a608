/*
 * Failure causes; a default-initialized value is Unknown (0).
 */
namespace Annotations
{
    internal enum FailureReason
    {
        Unknown = 0,
        Timeout = 1,
        ProtocolMismatch = 2,
    }
}
