/*
 * A sequential record of three leading status bytes followed by fixed-length byte arrays. Each
 * array's marshaled length is fixed by its SizeConst, not by the managed array's length.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
unsafe struct FixedByteBuffers
{
    public byte Status;
    public byte Mode;
    public byte Level;
    /// <summary>
    /// The arrays are marshaled inline, so the whole record spans 3 + 8 + 16 + 7 × 128 = 923 bytes
    /// with no padding between byte fields.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public byte[] Header;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public byte[] Signature;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)] public byte[] NameBuffer;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)] public byte[] DescriptionBuffer;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)] public byte[] SummaryBuffer;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)] public byte[] TitleBuffer;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)] public byte[] CommentBuffer;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)] public byte[] NoteBuffer;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)] public byte[] ExtraBuffer;
}
