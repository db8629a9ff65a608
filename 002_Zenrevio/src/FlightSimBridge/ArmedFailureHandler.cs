/*
 * Delegate that receives an ArmedFailureArgs instance describing an armed failure.
 */
namespace FlightSimBridge;

internal delegate void ArmedFailureHandler(ArmedFailureArgs armedFailure);
