// Stand-in for the FSUIPC client's typed offset (FSUIPC.Offset<T>), which 002, 006 and 008 call, and for its offset
// group (OffsetProxy). A plain stand-in of the simulator: there is no simulator behind it, so an offset holds the last
// value written to it.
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

        public Offset(int address) : this((string)null, address, 0, false) { }

        public Offset(int address, bool writeOnly) : this((string)null, address, 0, writeOnly) { }
        public Offset(string groupName, int address) : this(groupName, address, 0, false) { }
        public Offset(string groupName, int address, bool writeOnly) : this(groupName, address, 0, writeOnly) { }
        public Offset(string groupName, int address, int length) : this(groupName, address, length, false) { }
        public Offset(string groupName, int address, int length, bool writeOnly)
        {
            GroupName = groupName;
            Address = address;
            Length = length;
            WriteOnly = writeOnly;
        }
        /// <summary>The named group that FSUIPCConnection.Process(name) handles; null for the default group.</summary>
        public string GroupName { get; }
        /// <summary>The byte count given for arrays and strings.</summary>
        public int Length { get; }
        /// <summary>True while the connection is open and the offset has not been disconnected.</summary>
        public bool IsConnected => FSUIPCConnection.IsOpen && !disconnected;
        private bool disconnected;
        /// <summary>Takes the offset out of its group.</summary>
        public void Disconnect() { disconnected = true; }
        public OffsetProxy Group { get; }
        public int Address { get; }
        public bool WriteOnly { get; }
        public T Value { get; set; }
    }
}
