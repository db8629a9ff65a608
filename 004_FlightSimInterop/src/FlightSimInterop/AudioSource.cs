/*
 * Names audio routes, numbered consecutively from None (0) through VHF2 (4).
 */
namespace FlightSimInterop
{
    internal enum AudioSource
    {
        None = 0,
        Headset = 1,
        Speaker = 2,
        VHF1 = 3,
        VHF2 = 4
    }
}
