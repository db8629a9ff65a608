/*
 * FormatDate writes a DateTime to the given TextWriter rather than returning a string.
 */
namespace FlightSimInterop
{
    internal interface ITimestampWriter
    {
        void FormatDate(System.DateTime dateValue, System.IO.TextWriter writer);
    }
}
