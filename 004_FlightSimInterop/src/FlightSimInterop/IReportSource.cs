/*
 * Combines two interfaces and adds a report string built from a cookie entry.
 */
namespace FlightSimInterop
{
    internal interface IReportSource : IObjectStringifier, _8amztRO1DSdx0NXACaczR6VE13u
    {
        string GetReport(CookieEntry entry);
    }
}
