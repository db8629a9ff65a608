/*
 * Public list of six widget kinds, NONE at 0 through SIOCVAR at 5.
 */
namespace FlightSimInterop
{
    public enum WidgetType
    {
        NONE = 0,
        TEXT = 1,
        TEXTHEX = 2,
        FSUIPCCOMPOUND = 3,
        DROPDOWN = 4,
        SIOCVAR = 5,
    }
}
