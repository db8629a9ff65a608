/*
 * Exposes a Label string that can be both read and written.
 */
namespace FlightSimInterop
{
    internal interface INamed
    {
        string Label { get; set; }
    }
}
