/*
 * Choices for a reference loop: raise an error, skip it, or serialize it anyway.
 */
namespace FlightDataBridge {
    internal enum LoopHandling {
        Error,
        Ignore,
        Serialize
    }
}
