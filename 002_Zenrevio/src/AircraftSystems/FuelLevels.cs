/*
 * Three tank levels are packed back to back as doubles (24 bytes with Pack = 1), each tagged with
 * the simulation variable name and unit it is read as.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct FuelLevels
    {
        [SimVar("Fuel Tank Left Main Level", "Percent Over 100")]
        public double LeftMainLevel;

        [SimVar("Fuel Tank Center Level", "Percent Over 100")]
        public double CenterLevel;

        [SimVar("Fuel Tank Right Main Level", "Percent Over 100")]
        public double RightMainLevel;
    }
}
