/*
 * Declares the callback signature that receives one FailureInfo for an armed failure.
 */
namespace FlightSimInterop
{
    internal delegate void ArmedFailureHandler(FailureInfo armedFailure);
}
