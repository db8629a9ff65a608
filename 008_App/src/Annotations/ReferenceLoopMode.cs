/*
 * Ways to handle reference loops; Error is zero, so it is the default.
 */
namespace Annotations {
    internal enum ReferenceLoopMode {
        Error,
        Ignore,
        Serialize
    }
}
