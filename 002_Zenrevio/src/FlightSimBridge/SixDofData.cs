/*
 * Holds a packed six-degree-of-freedom value: X, Y and Z position doubles, then pitch, bank and
 * heading, 48 bytes in that order with no padding.
 */
using System;
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    internal struct SixDofData
    {
        /// Double
        public Double X;
        
        /// Double
        public Double Y;
        
        /// Double
        public Double Z;
        
        /// Double
        public Double Pitch;
        
        /// Double
        public Double Bank;
        
        /// Double
        public Double Heading;
    }
}
