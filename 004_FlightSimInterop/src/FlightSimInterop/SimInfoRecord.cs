/*
 * Interop record of 21 ints (84 bytes) and two short ANSI strings, laid out with default
 * alignment, 108 bytes in all.
 */
namespace FlightSimInterop
{
    using System;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
    internal struct SimInfoRecord
    {
        public int Id;
        public int Index;
        public int Type;
        public int Flags;
        public int Channel;
        public int Group;
        public int Slot;
        public int Rank;
        public int Level;
        public int Mode;
        public int Status;
        public int Priority;
        public int Count;
        public int Offset;
        public int Limit;
        public int Minimum;
        public int Maximum;
        public int Step;
        public int Scale;
        public int Bias;
        public int Extra;
        /// <summary>
        /// Code fills offsets 84 to 88 and Name fills 89 to 97, holding at most 4 and 8 characters.
        /// Two padding bytes then place Version at offset 100 and Revision at 104.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=5)]
        public string Code;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst=9)]
        public string Name;
        public int Version;
        public int Revision;
    }
}
