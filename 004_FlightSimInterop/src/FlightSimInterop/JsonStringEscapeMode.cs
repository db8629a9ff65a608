/*
 * Three escaping levels: Default is zero, followed by non-ASCII escaping and HTML escaping.
 */
namespace FlightSimInterop
{
    public enum JsonStringEscapeMode
    {
        Default,
        EscapeNonAscii,
        EscapeHtml
    }
}
