/*
 * Byte-packed record holding a fixed-width text label followed by a uint flag word.
 */
namespace AircraftSystems
{
    using System;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack=1)]
    internal struct DeviceRecord2
    {
        /// <summary>
        /// The label is marshaled inline as 64 ANSI characters under the default charset, so Flags
        /// starts at byte 64 and the record is 68 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=0x40)]
        public string Label;
        public uint Flags;
    }
}
