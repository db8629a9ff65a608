/*
 * Byte-packed record laid out for native marshalling with no padding: a RequestIds value, eight
 * 32-bit counters, origin and destination names, three 16-bit fields and two inline byte arrays.
 */
namespace FlightSimBridge
{
    using System;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ConfigurationBlock
    {
        public RequestIds Connection;
        public UInt32 FirstCounter;
        public UInt32 SecondCounter;
        public UInt32 ThirdCounter;
        public UInt32 FourthCounter;
        public UInt32 FifthCounter;
        public UInt32 SixthCounter;
        public UInt32 SeventhCounter;
        public UInt32 EighthCounter;
        public NameBuffer Origin;
        public NameBuffer Destination;
        public UInt16 Port;
        public UInt16 Mode;
        public UInt16 Code;

        /// <summary>
        /// Marshals as exactly 256 inline bytes, so the managed array must hold that many elements.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public Byte[] Buffer;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public Byte[] ReservedBuffer;
    }

}
