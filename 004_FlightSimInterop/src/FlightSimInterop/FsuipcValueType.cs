/*
 * Six value kinds, NONE through SIOCVAR, numbered zero to five in declared order.
 */
namespace FlightSimInterop
{
    public enum FsuipcValueType
    {
        NONE,
        TEXT,
        TEXTHEX,
        FSUIPCCOMPOUND,
        DROPDOWN,
        SIOCVAR
    }
}
