/*
 * Holds a reference position in degrees and precomputes the cosine of its latitude. It then hands
 * out GeoPoint values, each of which keeps a link back to the calculator that created it.
 */
using System;
using System.Runtime.CompilerServices;

internal class GeodesicCalculator {
    private double latitude;
    private double longitude;
    private double cosLatitude;

    public GeodesicCalculator(double latitude, double longitude) {
        this.latitude = latitude;
        this.longitude = longitude;
        // Degrees are converted to radians before Math.Cos, so a latitude of 60 degrees gives
        // about 0.5.
        cosLatitude = Math.Cos((latitude * Math.PI / 180.0));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public GeoPoint CreatePoint(double latitude, double longitude) {
        return new GeoPoint(latitude, longitude, this);
    }

    public struct GeoPoint {
        private struct Vector {
            public double First;
            public double Second;

            public Vector(double first, double second) {
                First = first;
                Second = second;
            }
        }

        private GeodesicCalculator calculator;
        public double latitude;
        public double longitude;

        /// <summary>
        /// Places the point at latitude 0 and longitude 0 while still binding it to the given
        /// calculator.
        /// </summary>
        internal GeoPoint(GeodesicCalculator calculator)
          : this(0.0, 0.0, calculator) {
        }

        internal GeoPoint(double latitude, double longitude, GeodesicCalculator calculator) {
            this.latitude = latitude;
            this.longitude = longitude;
            this.calculator = calculator;
        }
    }
}
