/*
 * Reasons a connection failed; Unknown is zero, so it is the default.
 */
namespace Annotations {
    internal enum ConnectionFailure {
        Unknown,
        Timeout,
        ProtocolMismatch,
    }
}
