/*
 * Three doubles packed into 24 bytes, each tagged by a SimVarInfo attribute with a variable name
 * and a unit string.
 */
namespace FlightSimInterop
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=1)]
    internal struct FuelLevels
    {
        [SimVarInfo("Fuel Tank Left Main Level", "Percent Over 100")]
        public double FuelLeftMain;
        [SimVarInfo("Fuel Tank Center Level", "Percent Over 100")]
        public double FuelCenter;
        [SimVarInfo("Fuel Tank Right Main Level", "Percent Over 100")]
        public double FuelRightMain;
    }
}
