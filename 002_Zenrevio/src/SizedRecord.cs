/*
 * Record with an id, a size, and inline six-int index and six-byte flag tables.
 */
using System.Runtime.InteropServices;

unsafe struct SizedRecord
{
    public int RecordId;
    public int RecordSize;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public int[] IndexTable;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] FlagTable;
}
