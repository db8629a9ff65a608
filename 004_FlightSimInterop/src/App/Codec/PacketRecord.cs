/*
 * A command byte followed by a payload marshalled as eight inline bytes.
 */
using System.Runtime.InteropServices;
namespace App.Codec
{
    struct PacketRecord
    {
        public byte
        Command;
        [MarshalAs(
            UnmanagedType.ByValArray,
            SizeConst = 8
        )]
        public byte[]
        Payload;
    }
}
