/*
 * Packs ten header fields with no padding (Pack = 1), so their byte order is exactly the
 * declaration order; reordering fields changes the binary layout.
 */
using System;
using System.Runtime.InteropServices;

namespace Dispatch
{
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
	internal struct ExtendedHeader
	{
		public StandLocationType CreatedTime;

		public uint Id;

		public uint Revision;

		public int Status;

		public ParkingType Kind;

		public RecordSource Source;

		public uint Flags;

		public RunwayDirection Target;

		public SidePosition Scope;

		public RecordPolicy Policy;
	}
}
