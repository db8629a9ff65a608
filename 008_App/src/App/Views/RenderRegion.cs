/*
 * Packed record of a LatLonAlt position, an Orientation, flags, integer X and Y, four float edges
 * and a scale. Pack=1 places the fields back to back, so the struct's size depends on the two
 * nested structs.
 */
namespace App.Views {
    using System;
    using System.Numerics;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [StructLayoutAttribute(LayoutKind.Sequential, Pack=1)]
    internal struct RenderRegion {
        
        public LatLonAlt Position;
        
        public Orientation Orientation;
        
        public uint Flags;
        
        public int X;
        
        public int Y;
        
        /// <summary>
        /// The four edges are floats, unlike the integer X and Y above.
        /// </summary>
        public float Left;
        
        public float Top;
        
        public float Right;
        
        public float Bottom;
        
        public float Scale;
    }
}
