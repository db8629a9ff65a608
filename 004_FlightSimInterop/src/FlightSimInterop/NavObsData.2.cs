namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Pack = 1 with two ints gives exactly eight bytes, Obs1 first.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct NavObsData
    {
        [SimVar("NAV OBS:1", "Degrees")]
        public int Obs1;
        [SimVar("NAV OBS:2", "Degrees")]
        public int Obs2;
    }
}
