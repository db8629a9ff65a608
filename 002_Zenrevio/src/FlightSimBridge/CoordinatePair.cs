/*
 * Lays out a latitude/longitude pair with Pack = 1, so there is no padding between them.
 */
namespace FlightSimBridge {
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
	internal struct CoordinatePair {
		public _Dv1AlbVq0Cabaw40VBZeE2Uva8T Latitude;
		public OverlappedValue Longitude;
	}
}
