/*
 * A packed record of two fixed 48-character strings followed by six unsigned ints; each string
 * keeps at most 47 characters after marshaling, because the buffer includes the terminator.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ModuleInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
        public string Name;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
        public string Path;

        public uint Value01;

        public uint Value02;

        public uint Value03;

        public uint Value04;

        public uint Value05;

        public uint Value06;
    }
}
