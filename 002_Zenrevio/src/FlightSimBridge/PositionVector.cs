/*
 * Holds three double components packed with no padding, 24 bytes in X, Y, Z order.
 */
using System;
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct PositionVector
    {
        /// Double
        public Double X;
        
        /// Double
        public Double Y;
        
        /// Double
        public Double Z;
    }
}
