/*
 * Packed pair in which a ValueKind is followed directly by a ValueUnion, with no alignment padding
 * between them.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct TypedPair
	{
		public ValueKind				Primary;
		public ValueUnion						Secondary;
	}
}
