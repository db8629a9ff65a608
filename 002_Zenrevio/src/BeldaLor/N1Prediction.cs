using System;

namespace BeldaLor
{
    /// <summary>
    /// The N1 an engine settles at for a thrust lever position, and the lever position for an
    /// N1, at the flight condition given (Mach, pressure ratio, temperature in kelvin). The
    /// simulator adapters hand it the engine tables they read from the aircraft's files; how the
    /// tables are laid out is in no file, so they are only held, and the prediction takes the
    /// corrected N1 in proportion to the lever (full lever 100 %) and corrects it for the
    /// temperature (N1 = corrected N1 × √(T / 288.15 K)).
    /// </summary>
    internal static class N1Prediction
    {
        private const double StandardTemperature = 288.15;

        /// <summary>The engine tables the adapter read (N1, N2 and the two tables after them), with their header values.</summary>
        internal static float[][] n1Table, n2Table, table3, table4;
        internal static float n2Header, table3Header;

        public static void updateTables(float[][] n1, float[][] n2, float[][] third, float n2Value, float thirdValue, float[][] fourth)
        {
            n1Table = n1;
            n2Table = n2;
            table3 = third;
            n2Header = n2Value;
            table3Header = thirdValue;
            table4 = fourth;
        }

        /// <summary>The N1 (%) for a lever position (0 to 1).</summary>
        public static double throttleToN1(double throttle, double mach, double pressureRatio, double temperature)
        {
            return 100.0 * throttle * Math.Sqrt(temperature / StandardTemperature);
        }

        /// <summary>The lever position (0 to 1) for an N1 (%); 1 where the N1 is beyond full lever.</summary>
        public static double N1ToThrottle(double n1, double mach, double pressureRatio, double temperature)
        {
            return Math.Max(0.0, Math.Min(1.0, n1 / (100.0 * Math.Sqrt(temperature / StandardTemperature))));
        }
    }
}
