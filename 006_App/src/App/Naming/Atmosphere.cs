/*
 * Models a standard atmosphere in three layers, giving temperature in kelvin and pressure in
 * pascals for an altitude in feet, and uses that model to convert calibrated airspeed to true
 * airspeed in knots. GetConditionsAtAltitude picks the layer and returns a three-element array
 * that CalibratedToTrueAirspeed reads by index: temperature at 1 and pressure at 2. The boundary
 * between the first two layers sits in a mutable static field, and SetTropopauseAltitude replaces
 * it for every later call. The temperatures and pressures at each boundary stay fixed constants.
 */
using System;
using System.ServiceModel;
using System.Windows;
using System.Windows.Forms;
using System.Management;
using SharpDX;

namespace App.Naming
{
    internal class Atmosphere
    {
        /// <summary>
        /// This only moves the altitude where the lapse-rate formula stops and the isothermal one
        /// begins; the second layer still starts from the constant TropopausePressure and
        /// TropopauseTemperature.
        /// </summary>
        public static void SetTropopauseAltitude(double altitude)
        {
            TropopauseAltitude = altitude;
        }

        /// <summary>
        /// Takes calibrated airspeed in knots, because it is scaled by the sea-level speed of sound
        /// in knots, and turns it into impact pressure against ReferencePressure. It then rescales
        /// that pressure by the local static pressure and the local speed of sound. At sea level
        /// the pressure ratio is 1, so 250 knots in gives about 250 knots out; higher up, the lower
        /// static pressure makes the result exceed the input.
        /// </summary>
        public static double CalibratedToTrueAirspeed(double airspeed, double altitude)
        {
            var conditions = GetConditionsAtAltitude(altitude);
            // SpeedOfSoundFactor holds gamma times R in feet squared, so speedOfSound comes out in
            // feet per second from a temperature in kelvin.
            var speedOfSound = Math.Sqrt(SpeedOfSoundFactor * conditions[1]); // Calculate speed of sound
            // Above the modelled layers conditions holds zeros, so speedOfSound is zero and the
            // result is not a usable number.
            return Math.Sqrt(5.0) * speedOfSound * FeetPerSecondToKnots * Math.Sqrt(
        Math.Pow(ReferencePressure / conditions[2] * (Math.Pow((airspeed * airspeed / (5 * SeaLevelSpeedOfSoundKnots * SeaLevelSpeedOfSoundKnots)) + 1, HeatCapacityRatio / (HeatCapacityRatio - 1)) - 1) + 1, (HeatCapacityRatio - 1) / HeatCapacityRatio) - 1);
        }

        public static double[] GetConditionsAtAltitude(double altitude)
        {
            double temp = 0;
            double press = 0;

            if (altitude <= TropopauseAltitude)
            {
                // Temperature falls linearly with height in feet: at 10,000 ft it is 288.15 -
                // 19.812 = 268.338 K, and the pressure line then gives about 69,680 Pa.
                temp = SeaLevelTemperature + TroposphereLapseRate * altitude;
                // The lapse rate is negative, so the exponent is about -5.256 and pressure shrinks
                // as the temperature ratio grows.
                press = SeaLevelPressure * Math.Pow(SeaLevelTemperature / temp, GravityOverGasConstant / TroposphereLapseRateMetric);
            }
            else if (altitude <= StratosphereAltitude)
            {
                temp = TropopauseTemperature;
                // Temperature is constant here, so pressure decays exponentially; the per-foot
                // factor converts the altitude difference in feet to metres inside the exponent.
                press = TropopausePressure * Math.Exp(GravityOverGasConstantPerFoot / TropopauseTemperature * (TropopauseAltitude - altitude));
            }
            else if (altitude <= UpperStratosphereAltitude)
            {
                // Temperature rises again by 0.001 K per metre above StratosphereAltitude, and the
                // positive exponent of about 34.16 keeps pressure decreasing.
                temp = StratosphereTemperature + StratosphereLapseRate * (altitude - StratosphereAltitude);
                press = StratospherePressure * Math.Pow(StratosphereTemperature / temp, GravityOverGasConstant / StratosphereLapseRateMetric);
            }
            else
            {
                // Above UpperStratosphereAltitude every element is zero, including the first,
                // which is 1 for any altitude inside the modelled layers.
                return new double[3];
            }

            return new double[] { 1, temp, press };
        }

        private static readonly double SeaLevelPressure = 101325; // Pa
        private static readonly double TropopausePressure = 22632.05545875171; // Pa
        private static readonly double StratospherePressure = 5474.884659730908; // Pa
        private static readonly double UpperStratospherePressure = 868.0176477556424; // Pa
        private static readonly double SeaLevelPressureMb = 1013.25; // mb
        private static readonly double SeaLevelPressureInHg = 29.92; // Inches Hg
        private static readonly double SeaLevelPressureMmHg = SeaLevelPressureInHg * 25.4; // mm Hg
        private static readonly double SeaLevelTemperature = 288.15; // K
        private static readonly double TropopauseTemperature = 216.65; // K
        private static readonly double StratosphereTemperature = 216.65; // K
        /// <summary>
        /// Not readonly, because SetTropopauseAltitude overwrites it.
        /// </summary>
        private static double TropopauseAltitude = 36089.238845144355; // ft
        private static readonly double StratosphereAltitude = 65616.79790026246; // ft
        private static readonly double UpperStratosphereAltitude = 104986.87664041994; // ft
        private static readonly double TroposphereLapseRate = -0.0019812; // K/ft
        private static readonly double TroposphereLapseRateMetric = -0.0065; // K/m
        private static readonly double StratosphereLapseRate = 0.0003048; // K/ft
        private static readonly double StratosphereLapseRateMetric = 0.001; // K/m
        private static readonly double PascalToPsi = 0.000145037737730209;
        private static readonly double MbToInHg = SeaLevelPressureInHg / SeaLevelPressureMb;
        private static readonly double MbToMmHg = SeaLevelPressureMmHg / SeaLevelPressureMb;
        private static readonly double PoundsPerCubicFootToKgPerCubicMeter = 16.0184633739601;
        private static readonly double FeetToMeters = 0.3048;
        private static readonly double FeetToNauticalMiles = 0.000164578833693305;
        private static readonly double MetersPerNauticalMile = 1852;
        private static readonly double FeetPerSecondToKnots = FeetToNauticalMiles * 3600;
        private static readonly double FeetPerSecondToMph = 0.6818181818181818;
        private static readonly double FeetPerSecondToKmh = FeetToMeters * 3600 / 1000;
        private static readonly double MetersPerSecondToKnots = 3600 / MetersPerNauticalMile;
        private static readonly double KnotsToFeetPerSecond = 1 / (FeetToNauticalMiles * 3600);
        private static readonly double GasConstant = 287.053;
        private static readonly double Gravity = 9.80665;
        private static readonly double GravityOverGasConstantPerFoot = Gravity * FeetToMeters / GasConstant;
        private static readonly double GravityOverGasConstant = Gravity / GasConstant;
        private static readonly double HeatCapacityRatio = 1.4;
        private static readonly double SpeedOfSoundFactor = HeatCapacityRatio * GasConstant / (FeetToMeters * FeetToMeters);
        private static readonly double SeaLevelSpeedOfSound =  Math.Sqrt(HeatCapacityRatio * GasConstant * SeaLevelTemperature);
        private static readonly double ReferencePressure = 101325; // Pa
        private static readonly double SeaLevelSpeedOfSoundKnots =  SeaLevelSpeedOfSound * MetersPerSecondToKnots;
        private static readonly double SeaLevelDensity = 1.225;
        private static readonly double CelsiusToKelvinOffset = 273.15;
        private static readonly double CelsiusToFahrenheitFactor = 1.8;
        private static readonly double FahrenheitOffset = 32;
        private static readonly double KelvinToRankineFactor = 1.8;
    }
}
