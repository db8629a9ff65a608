/*
 * Fixed binary header for a file, packed byte for byte with no padding.
 */
using System;
using System.Runtime.InteropServices;

namespace Dispatch
{
    /// <summary>
    /// Pack = 1 places each field directly after the previous one, so the order and types of the
    /// fields fix every byte offset.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct FileHeaderRecord
    {
        public Guid Identifier;

        /// <summary>
        /// Label is marshalled inline as a fixed 32-character buffer that includes its terminating
        /// null, so longer strings are cut short.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string Label;

        public uint MajorVersion;

        public uint MinorVersion;

        public PositionVector StartPoint;

        public double StartAltitude;

        public uint Counter;

        public PositionVector EndPoint;

        public double EndAltitude;

        public double Radius;

        public double Extent;

        public double Bearing;

        public double Distance;

        public double Elevation;

        public double Timeout;

        public _7Sju1ilXyph08g46awS1l7XHoxe Kind;

        public _7Sju1ilXyph08g46awS1l7XHoxe SecondaryKind;

        public double Tolerance;

        public int Index;

        public int Sequence;

        public int Flag;

        public int Code;
    }
}
