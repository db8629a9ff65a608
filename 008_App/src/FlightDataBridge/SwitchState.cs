/*
 * Two-position switch state, with OFF as 0 and ON as 1.
 */
namespace FlightDataBridge {
    internal enum SwitchState {
        OFF = 0,

        ON = 1
    }
}
