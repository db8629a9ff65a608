/*
 * Carries a starting position and attitude as one packed record.
 */
using System;
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
    /// <summary>
    /// Pack = 1 keeps the 4-byte Flags directly after Altitude, so the record is 44 bytes rather
    /// than a padded 48.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    struct InitPosition
    {
        /// Double
        public Double Latitude;
        
        /// Double
        public Double Longitude;
        
        /// Double
        public Double Altitude;
        
        /// DWORD->unsigned int
        public UInt32 Flags;
        
        /// Double
        public Double Pitch;
        
        /// Double
        public Double Bank;
    }
}
