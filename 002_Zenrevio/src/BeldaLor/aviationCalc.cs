using System;

namespace BeldaLor
{
    /// <summary>Air data conversions in the standard atmosphere (speeds in knots, altitudes in feet).</summary>
    public static class aviationCalc
    {
        private const double seaLevelPressure = 101325.0;
        private const double seaLevelSpeedOfSound = 661.4788;

        /// <summary>Calibrated airspeed of a true airspeed at a pressure altitude (subsonic).</summary>
        public static double CAS(double tas, double altitude)
        {
            double temperature = altitude < 36089.0 ? 288.15 - 0.0019812 * altitude : 216.65;
            double pressure = altitude < 36089.0
                ? seaLevelPressure * Math.Pow(1.0 - 6.8755856e-6 * altitude, 5.2558797)
                : 22632.06 * Math.Exp(-4.806346e-5 * (altitude - 36089.0));
            double mach = tas / (seaLevelSpeedOfSound * Math.Sqrt(temperature / 288.15));
            double impactPressure = pressure * (Math.Pow(1.0 + 0.2 * mach * mach, 3.5) - 1.0);
            return seaLevelSpeedOfSound * Math.Sqrt(5.0 * (Math.Pow(impactPressure / seaLevelPressure + 1.0, 2.0 / 7.0) - 1.0));
        }
    }
}
