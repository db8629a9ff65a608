/*
 * Pin capability values; from digitalInput upward each is a distinct bit, so capabilities can be
 * combined.
 */
namespace FlightSimInterop {
  internal enum PinCapabilities : int {
    pinRestricted = 0,
    pinNotAvailable = 1,
    digitalInput = 2,
    digitalOutput = 4,
    analogInput = 8,
    analogOutput = 16,
    triggeredInput = 32,
    digitalCounter = 64,
    invertPin = 128,
    PWMoutput = 256,
    MF_AnalogInput = 512,
  }
}
