/*
 * Two packed 32-bit integers, 8 bytes in all, each tagged with a variable name and a Degrees unit.
 * NavObs1 sits at offset 0 and NavObs2 at offset 4.
 */
namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    internal struct NavObsData
    {
        [SimVar("NAV OBS:1", "Degrees")]
        public int NavObs1;
        [SimVar("NAV OBS:2", "Degrees")]
        public int NavObs2;
    }
}
