/*
 * Two double readings, primary and secondary, each fetched by a separate call.
 */
namespace FlightSimInterop
{
    internal interface IMeasurementSource
    {
        double ReadSecondary();
        double ReadPrimary();
    }
}
