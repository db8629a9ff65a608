/*
 * Marshals Channels as a fixed inline block of exactly 27 SizedBuffer entries.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
	internal struct ChannelTable
	{
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 27)]
		public SizedBuffer[] Channels;
	}
}
