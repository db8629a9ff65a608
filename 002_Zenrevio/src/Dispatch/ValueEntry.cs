/*
 * Pairs an integer key with a PacketHeader3 value.
 */
namespace Dispatch
{
    internal struct ValueEntry
    {
        public int Key;
        public PacketHeader3 Value;
    }
}
