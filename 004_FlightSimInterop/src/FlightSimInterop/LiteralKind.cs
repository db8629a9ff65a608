/*
 * Public literal kinds: a string, a symbol, or a default value.
 */
namespace FlightSimInterop
{
    public enum LiteralKind
    {
        String,
        Symbol,
        DefaultValue
    }
}
