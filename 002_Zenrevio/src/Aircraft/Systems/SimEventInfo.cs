using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Aircraft_Systems
{
    /// <summary>
    /// Without a StructLayout attribute this uses the default sequential layout; the two 16-element
    /// arrays must hold exactly 16 bytes each when marshalled.
    /// </summary>
    internal struct SimEventInfo
    {
        //
        // Summary:
        //     ID of the event.
        public byte EventId;
        //
        // Summary:
        //     Group that the event belongs to.
        public byte GroupId;
        public byte Byte3;
        public byte Byte4;
        //
        // Summary:
        //     Name of the event.
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] EventName;
        //
        // Summary:
        //     Name of the event group that it belongs to.
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] GroupName;
        public byte Byte5;
        public byte Byte6;
    }
}
