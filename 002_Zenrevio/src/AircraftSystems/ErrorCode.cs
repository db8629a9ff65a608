/*
 * Twenty-three negative codes run without gaps from -102 to -80, and each name carries its own
 * number; any other int, including 0 and so default(ErrorCode), has no named member.
 */
namespace AircraftSystems
{
    internal enum ErrorCode
    {
        Error102 = -102,
        Error101 = -101,
        Error100 = -100,
        Error99 = -99,
        Error98 = -98,
        Error97 = -97,
        Error96 = -96,
        Error95 = -95,
        Error94 = -94,
        Error93 = -93,
        Error92 = -92,
        Error91 = -91,
        Error90 = -90,
        Error89 = -89,
        Error88 = -88,
        Error87 = -87,
        Error86 = -86,
        Error85 = -85,
        Error84 = -84,
        Error83 = -83,
        Error82 = -82,
        Error81 = -81,
        Error80 = -80
    }
}
