/*
 * Carries the two turbine-engine tank selector settings, each described as an Enum but sent as a
 * 32-bit integer, back to back with no padding.
 */
using System;
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    internal struct FuelSelectorData
    {
        /// enum Int32
        [DataDescription("Turb eng tank selector:1", "Enum")]
        public Int32 TankSelectorOne;
        
        /// enum Int32
        [DataDescription("Turb eng tank selector:2", "Enum")]
        public Int32 TankSelectorTwo;
    }
}
