/*
 * Interop struct whose Slots field marshals as a fixed inline array of 27 channel slots.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	internal struct ChannelTable
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 27)]
		public ChannelSlot[] Slots;
	}
}
