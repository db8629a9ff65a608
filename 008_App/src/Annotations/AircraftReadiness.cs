/*
 * Readiness levels for an aircraft; ColdAndDark is zero, so it is the default.
 */
namespace Annotations {
    internal enum AircraftReadiness {
        ColdAndDark,
        Ready,
        ApuStarted
    }
}
