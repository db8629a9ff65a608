/*
 * Two ints followed by inline arrays of six ints and six bytes, marshalled in declaration order.
 */
namespace AircraftSystems
{
    using System.Runtime.InteropServices;

    internal struct PositionBlock
    {
        public int Width;

        public int Height;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public int[] Values;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] Flags;
    }
}
