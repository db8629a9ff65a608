/*
 * Describes a fixed-size block holding nine payload station names for interop marshalling, with
 * each field tied through SimVarInfo to a name string whose trailing number matches the field's
 * own.
 */
using System.Runtime.InteropServices;

namespace WebServer
{
    /// <summary>
    /// Pack=1 with sequential layout places the nine fields back to back with no padding; under the
    /// default Ansi character set that gives nine 64-byte slots, 576 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    internal class StationNames
    {
        /// <summary>
        /// ByValTStr with SizeConst=64 embeds the text inline, terminator included, so at most 63
        /// characters survive marshalling and longer names are cut short.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
        [SimVarInfo("Payload station Name:1", null)]
        public string StationName1;

        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
        [SimVarInfo("Payload station Name:2", null)]
        public string StationName2;

        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
        [SimVarInfo("Payload station Name:3", null)]
        public string StationName3;

        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
        [SimVarInfo("Payload station Name:4", null)]
        public string StationName4;

        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
        [SimVarInfo("Payload station Name:5", null)]
        public string StationName5;

        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
        [SimVarInfo("Payload station Name:6", null)]
        public string StationName6;

        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
        [SimVarInfo("Payload station Name:7", null)]
        public string StationName7;

        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
        [SimVarInfo("Payload station Name:8", null)]
        public string StationName8;

        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=64)]
        [SimVarInfo("Payload station Name:9", null)]
        public string StationName9;
    }
}
