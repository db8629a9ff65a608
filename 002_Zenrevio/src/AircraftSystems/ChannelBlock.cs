/*
 * Holds 27 KeyBlock entries, marshaled inline as a fixed-length array.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	internal struct ChannelBlock
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 27)]
		public KeyBlock[] Channels;
	}
}
