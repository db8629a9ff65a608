/*
 * Declares value types shaped for native marshaling: MarshalAs sizes put arrays and strings inline
 * at fixed lengths, Pack = 1 removes padding, fixed buffers embed arrays directly, and an explicit
 * layout sets a field's offset.
 */
using System;
using System.Runtime.InteropServices;

namespace Aircraft_Systems
{
    internal struct ElementState
    {
        [MarshalAs(UnmanagedType.U1)]
        public byte IsEnabled;
        [MarshalAs(UnmanagedType.U1)]
        public byte IsVisible;
        [MarshalAs(UnmanagedType.U1)]
        public byte IsLocked;
        [MarshalAs(UnmanagedType.U1)]
        public byte IsHidden;
        [MarshalAs(UnmanagedType.U1)]
        public byte IsActive;
        [MarshalAs(UnmanagedType.U1)]
        public byte IsSelected;
        [MarshalAs(UnmanagedType.U1)]
        public byte IsDirty;
        /// <summary>
        /// Marshals as 13 bytes inline between IsDirty and Width; a default instance holds a null
        /// array.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
        public byte[] DataBuffer;
        [MarshalAs(UnmanagedType.I4)]
        public int Width;
        [MarshalAs(UnmanagedType.I4)]
        public int Height;
    }

    internal struct KeyAndNonce
    {
        /// <summary>
        /// Key and Nonce marshal inline as 32 and 8 bytes, 40 in all.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] Key;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Nonce;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ObjectDescriptor
    {
        /// <summary>
        /// With the struct's default ANSI charset, this is 16 one-byte characters including the
        /// terminator, so at most 15 characters survive marshaling.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string Name;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
        public string Title;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string Description;
        public GeoPosition Position;
        public Vector3Double Extent;
        public int Left;
        public int Top;
        public uint Flags;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
        public string Code;
    }

    /// <summary>
    /// With Pack = 1 the size is 1+1+2+2+6+64+20+1+1 = 98 bytes; the fixed buffers need an unsafe
    /// context to index.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal unsafe struct PackedRecord
    {
        public byte Kind;
        public byte Mode;
        public ushort Major;
        public ushort Minor;
        public fixed short Offset[3];
        public fixed short Span[32];
        public fixed ushort Extra[10];
        public byte Tag;
        public byte Reserved;
    }

    /// <summary>
    /// Size = 256 makes the whole block 256 bytes although only Payload is declared, and Payload
    /// fills bytes 128 to 135.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 256)]
    internal struct LargeBlock
    {
        [FieldOffset(128)]
        internal long Payload;
    }
}
