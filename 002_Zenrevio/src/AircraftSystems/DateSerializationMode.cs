/*
 * Whether dates are serialized as none, DateTime or DateTimeOffset values.
 */
namespace AircraftSystems {
    public enum DateSerializationMode : int {
        None = 0,
        DateTime = 1,
        DateTimeOffset = 2,
    }
}
