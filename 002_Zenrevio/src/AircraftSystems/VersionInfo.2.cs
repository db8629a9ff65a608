/*
 * Three packed unsigned ints for major, minor and build, twelve bytes in all.
 */
namespace AircraftSystems
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct VersionInfo
    {
        public uint Major;

        public uint Minor;

        public uint Build;
    }
}
