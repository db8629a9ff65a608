/*
 * Two packed integers labeled as the OBS settings, in degrees, of NAV 1 and NAV 2.
 */
namespace AircraftSystems {
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct NavObsPair {
        [FieldDescription("NAV OBS:1", "Degrees")]
        public int NavObs1;
        [FieldDescription("NAV OBS:2", "Degrees")]
        public int NavObs2;
    }
}
