/*
 * Carries the left main, center and right main tank levels as three doubles, each tagged with a
 * simulator variable name and the unit "Percent Over 100".
 */
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
    /// <summary>
    /// Sequential layout with Pack = 1 leaves no padding, so the three doubles sit at offsets 0, 8
    /// and 16 (24 bytes), and reordering fields moves them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct FuelTankLevels
    {
        /// <summary>
        /// Fuel Tank Levels
        /// </summary>
        [DataDescription("Fuel Tank Left Main Level", "Percent Over 100")]
        public double LeftMainLevel;
        [DataDescription("Fuel Tank Center Level", "Percent Over 100")]
        public double CenterLevel;
        [DataDescription("Fuel Tank Right Main Level", "Percent Over 100")]
        public double RightMainLevel;
    }
}
