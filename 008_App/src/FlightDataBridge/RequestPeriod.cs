/*
 * How often data is requested: never, once, every visual frame, every sim frame, or every second.
 */
namespace FlightDataBridge {
    internal enum RequestPeriod {
        NEVER,

        ONCE,

        VISUAL_FRAME,

        SIM_FRAME,

        SECOND
    }
}
