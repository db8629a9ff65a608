/*
 * Converts a DateTime into a SimTimestamp.
 */
namespace FlightSimInterop
{
    internal interface ITimestampConverter
    {
        SimTimestamp ConvertTimestamp(System.DateTime time);
    }
}
