// Stand-in for the FSUIPC client's typed offset (FSUIPC.Offset<T>), which 008 calls under the names Offset<T>,
// ConstantSlot<T> and Segment<T>, and for its offset group (OffsetProxy). A plain stand-in of the simulator: there is
// no simulator behind it, so an offset holds the last value written to it.
namespace FSUIPC
{
    /// <summary>The group that offsets are declared in.</summary>
    public class OffsetProxy
    {
    }

    /// <summary>One typed offset of the simulator's shared memory at an address.</summary>
    public class Offset<T>
    {
        public Offset(OffsetProxy group, int address) : this(group, address, false) { }

        public Offset(OffsetProxy group, int address, bool writeOnly)
        {
            Group = group;
            Address = address;
            WriteOnly = writeOnly;
        }

        public OffsetProxy Group { get; }
        public int Address { get; }
        public bool WriteOnly { get; }
        public T Value { get; set; }
    }
}
