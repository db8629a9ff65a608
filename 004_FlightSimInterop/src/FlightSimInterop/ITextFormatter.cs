/*
 * Joins IStringFormatter and IValueConverter and adds formatting of an HttpCookie as a string.
 */
namespace FlightSimInterop
{
    internal interface ITextFormatter : IStringFormatter, IValueConverter
    {
        string FormatCookie(HttpCookie p0);
    }
}
