/*
 * Packs a typed header directly followed by a value union, with one-byte alignment.
 */
namespace AircraftSystems
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct MessagePair
    {
        public AtcParamType Header;
        public ValueUnion Body;
    }
}
