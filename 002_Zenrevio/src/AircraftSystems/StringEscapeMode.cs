/*
 * Three string-escaping modes; Default is zero.
 */
namespace AircraftSystems
{
    public enum StringEscapeMode
    {
        Default,
        EscapeNonAscii,
        EscapeHtml
    }
}
