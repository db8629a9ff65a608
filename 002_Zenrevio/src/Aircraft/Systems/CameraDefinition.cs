/*
 * Describes a camera as one packed, sequential block of fields for native code: an identifier, a
 * fixed-width title, position and rotation vectors, axis limits, and numbered settings and
 * options; Pack = 1 leaves no padding, so moving or adding a field shifts every later offset.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Aircraft_Systems
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct CameraDefinition
    {
        public Guid Id;
        /// <summary>
        /// The title is stored inline in a fixed 32-character buffer, so longer strings are cut to
        /// fit when marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string Title;
        public uint Origin;
        public uint Flags;
        public Vector3Double Offset;
        public double Value1;
        public uint Category;
        public Vector3Double Rotation;
        public double Setting1;
        public double Setting2;
        public double Setting3;
        public double Setting4;
        public double Setting5;
        public double Setting6;
        public double Setting7;
        public AxisLimits HorizontalLimits;
        public AxisLimits VerticalLimits;
        public double Setting8;
        public int Option1;
        public int Option2;
        public int Option3;
        public int Option4;
    }
}
