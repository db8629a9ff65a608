/*
 * Combines a device header, nested records, option bytes and inline record arrays into one
 * sequential layout; structs default to sequential layout.
 */
using System.Runtime.InteropServices;

unsafe struct FlightPlanRecord
{
    public DeviceRecord Header;
    /// <summary>
    /// ByValArray embeds exactly 55 entry records inline; the waypoint array embeds 26 the same
    /// way.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 55)] public EntryRecord[] Entries;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)] public WaypointRecord[] Waypoints;
    public FixedByteBuffers Block;
    public SizedRecord IndexBlock;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public ByteBlock[] Segments;
    public TrailerRecord Trailer;
    public byte Option1;
    public byte Option2;
    public byte Option3;
    public byte Option4;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)] public byte[] Reserved;
}
