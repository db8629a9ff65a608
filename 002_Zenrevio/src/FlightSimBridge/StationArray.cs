/*
 * Marshals a fixed run of 27 Header values inline.
 */
namespace FlightSimBridge {
	internal struct StationArray {
		[System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 27)]
		public Header[] Stations;
	}
}
