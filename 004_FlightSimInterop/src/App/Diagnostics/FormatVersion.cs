using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace App.Diagnostics
{
    /// <summary>
    /// The only member has the value 50, which is how this format version appears when stored
    /// numerically.
    /// </summary>
    internal enum FormatVersion
    {
        version = 50
    }
    /// <summary>
    /// Default sequential layout: eight inline reserved bytes, four single bytes, then two shorts,
    /// 16 bytes in all.
    /// </summary>
    internal struct RawHeader
    {
        /// <summary>
        /// Marshaled as exactly eight inline bytes, so the array must hold eight elements when the
        /// struct is marshaled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Reserved;
        public byte Flags;
        public byte Level;
        public byte Channel;
        public byte Priority;
        public short OffsetX;
        public short OffsetY;
    }
    /// <summary>
    /// Opens the stream for one named archive entry.
    /// </summary>
    internal delegate System.IO.Stream EntryStreamOpener(string entryName);
}
