/// <summary>
/// Packed channel buffer laid out in order: a revision header, then eight uint fields, then input
/// and output descriptors, then three ushort dimensions. It ends with two fixed 256-byte data
/// blocks, giving it a fixed unmanaged size.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
internal struct ChannelBuffer
{
    public RevisionInfo Revision;

    public uint Flags;

    public uint Length;

    public uint Offset;

    public uint ChannelCount;

    public uint SampleRate;

    public uint Timestamp;

    public uint Sequence;

    public uint Checksum;

    public ChannelDescriptor Input;

    public ChannelDescriptor Output;

    public ushort Width;

    public ushort Height;

    public ushort Stride;

    /// <summary>
    /// ByValArray with SizeConst places 256 bytes inline in the unmanaged layout instead of a
    /// pointer.
    /// </summary>
    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] InputData;

    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 256)]
    public byte[] OutputData;
}
