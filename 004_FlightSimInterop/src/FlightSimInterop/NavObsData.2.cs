/*
 * Two packed ints take eight bytes, and SimVarInfo tags each one with a variable name and a unit.
 */
namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct NavObsData
    {
        [SimVarInfo("NAV OBS:1", "Degrees")]
        public int Obs1;
        [SimVarInfo("NAV OBS:2", "Degrees")]
        public int Obs2;
    }
}
