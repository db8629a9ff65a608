using System.Runtime.InteropServices;
namespace App.Diagnostics {
    /// <summary>
    /// Pack = 1 removes padding, so the record is exactly 22 bytes. Count sits at offset 16, Stride
    /// at 18 and Length at 20.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ExtendedHeader {
        /// WORD->unsigned short
        public ushort Left;
        /// WORD->unsigned short
        public ushort Top;
        /// WORD->unsigned short
        public ushort Right;
        /// WORD->unsigned short
        public ushort Bottom;
        /// SHORT->short
        public short OffsetX;
        /// SHORT->short
        public short OffsetY;
        /// SHORT->short
        public short OffsetZ;
        /// BYTE->unsigned char
        public byte Mode;
        /// BYTE->unsigned char
        public byte Style;
        /// USHORT->unsigned short
        public ushort Count;
        /// USHORT->unsigned short
        public ushort Stride;
        /// USHORT->unsigned short
        public ushort Length;
    }
}
