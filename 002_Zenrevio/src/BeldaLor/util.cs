using System;
using System.Collections.Generic;

namespace BeldaLor
{
    /// <summary>The FMS arithmetic the server adds to the shared helpers (007 holds the display half).</summary>
    internal static partial class util
    {
        public static double toFahrenheit(double celsius)
        {
            return celsius * 9.0 / 5.0 + 32.0;
        }

        public static double toCelcius(double fahrenheit)
        {
            return (fahrenheit - 32.0) * 5.0 / 9.0;
        }

        /// <summary>The polynomial c[0] + c[1]·x + c[2]·x² + ... at x.</summary>
        public static double solvePoly(double x, double[] coefficients)
        {
            double result = 0.0;
            for (int i = coefficients.Length - 1; i >= 0; i--)
                result = result * x + coefficients[i];
            return result;
        }

        /// <summary>The integral of the polynomial (same order as solvePoly), zero at x = 0.</summary>
        public static double[] integrate(double[] coefficients)
        {
            double[] result = new double[coefficients.Length + 1];
            for (int i = 0; i < coefficients.Length; i++)
                result[i + 1] = coefficients[i] / (i + 1);
            return result;
        }

        /// <summary>Minutes to fly the distance (nm) at the speed (kt).</summary>
        public static double minutes(double distance, double speed)
        {
            return distance / speed * 60.0;
        }

        /// <summary>The text cut into lines of at most width characters, breaking at spaces where it can.</summary>
        public static IEnumerable<string> wordWrap(string text, int width)
        {
            string rest = text ?? "";
            while (rest.Length > width)
            {
                int cut = rest.LastIndexOf(' ', width);
                if (cut <= 0)
                    cut = width;
                yield return rest.Substring(0, cut).TrimEnd();
                rest = rest.Substring(cut).TrimStart();
            }
            yield return rest;
        }

        /// <summary>
        /// The value at x of a table of (x, value) rows in rising x, straight between rows and
        /// held at the first or last value outside them.
        /// </summary>
        public static float linearInterpolate(float x, float[][] table)
        {
            if (x <= table[0][0])
                return table[0][1];
            for (int i = 1; i < table.Length; i++)
            {
                if (x <= table[i][0])
                {
                    float f = (x - table[i - 1][0]) / (table[i][0] - table[i - 1][0]);
                    return table[i - 1][1] + f * (table[i][1] - table[i - 1][1]);
                }
            }
            return table[table.Length - 1][1];
        }

        /// <summary>
        /// The value at (x, y) of a grid: row 0 holds the y values from column 1 on, column 0 of
        /// the other rows the x values, in rising order; held at the edges outside them.
        /// </summary>
        public static float bilinearInterpolate(float x, float y, float[][] table)
        {
            int row = 1;
            while (row < table.Length - 2 && x > table[row + 1][0])
                row++;
            int col = 1;
            while (col < table[0].Length - 2 && y > table[0][col + 1])
                col++;
            float fx = table.Length > 2 ? Math.Max(0f, Math.Min(1f, (x - table[row][0]) / (table[row + 1][0] - table[row][0]))) : 0f;
            float fy = table[0].Length > 2 ? Math.Max(0f, Math.Min(1f, (y - table[0][col]) / (table[0][col + 1] - table[0][col]))) : 0f;
            int row2 = table.Length > 2 ? row + 1 : row;
            int col2 = table[0].Length > 2 ? col + 1 : col;
            float low = table[row][col] + fy * (table[row][col2] - table[row][col]);
            float high = table[row2][col] + fy * (table[row2][col2] - table[row2][col]);
            return low + fx * (high - low);
        }

        /// <summary>
        /// The point abeam (lat, lon) on the great circle leaving (fromLat, fromLon) on the true
        /// bearing: the foot of the perpendicular from the point onto that course.
        /// </summary>
        public static void calcAbeam(double fromLat, double fromLon, double bearing, double lat, double lon, out double abeamLat, out double abeamLon)
        {
            double d13 = distance(fromLat, fromLon, lat, lon) / EarthRadiusNm;
            double angle = (trueBearing(fromLat, fromLon, lat, lon) - bearing) * Math.PI / 180.0;
            double crossTrack = Math.Asin(Math.Sin(d13) * Math.Sin(angle));
            double alongTrack = Math.Acos(Math.Max(-1.0, Math.Min(1.0, Math.Cos(d13) / Math.Cos(crossTrack))));
            if (Math.Cos(angle) < 0.0)
                alongTrack = -alongTrack;
            translate(fromLat, fromLon, bearing, alongTrack * EarthRadiusNm, out abeamLat, out abeamLon);
        }

        /// <summary>
        /// The distance in nm of (lat, lon) from the great circle leaving (fromLat, fromLon) on the
        /// true course; negative left of it, positive right.
        /// </summary>
        public static double crossTrackError(double fromLat, double fromLon, double course, double lat, double lon)
        {
            double d13 = distance(fromLat, fromLon, lat, lon) / EarthRadiusNm;
            double angle = (trueBearing(fromLat, fromLon, lat, lon) - course) * Math.PI / 180.0;
            return Math.Asin(Math.Sin(d13) * Math.Sin(angle)) * EarthRadiusNm;
        }

        /// <summary>
        /// Where the great circles leaving two points on their true bearings meet (the nearer of
        /// the two crossings, ahead of both points); false when they do not meet ahead of both.
        /// </summary>
        public static bool intersect(double lat1, double lon1, double bearing1, double lat2, double lon2, double bearing2, ref double lat, ref double lon)
        {
            double r = Math.PI / 180.0;
            double phi1 = lat1 * r, phi2 = lat2 * r, lambda1 = lon1 * r, lambda2 = lon2 * r;
            double d12 = distance(lat1, lon1, lat2, lon2) / EarthRadiusNm;
            if (d12 == 0.0)
                return false;
            double thetaA = Math.Acos(Math.Max(-1.0, Math.Min(1.0, (Math.Sin(phi2) - Math.Sin(phi1) * Math.Cos(d12)) / (Math.Sin(d12) * Math.Cos(phi1)))));
            double thetaB = Math.Acos(Math.Max(-1.0, Math.Min(1.0, (Math.Sin(phi1) - Math.Sin(phi2) * Math.Cos(d12)) / (Math.Sin(d12) * Math.Cos(phi2)))));
            bool eastward = Math.Sin(lambda2 - lambda1) > 0.0;
            double theta12 = eastward ? thetaA : 2.0 * Math.PI - thetaA;
            double theta21 = eastward ? 2.0 * Math.PI - thetaB : thetaB;
            double alpha1 = Math.IEEERemainder(bearing1 * r - theta12, 2.0 * Math.PI);
            double alpha2 = Math.IEEERemainder(theta21 - bearing2 * r, 2.0 * Math.PI);
            if (Math.Sin(alpha1) == 0.0 && Math.Sin(alpha2) == 0.0)
                return false;
            if (Math.Sin(alpha1) * Math.Sin(alpha2) < 0.0)
                return false;
            double alpha3 = Math.Acos(-Math.Cos(alpha1) * Math.Cos(alpha2) + Math.Sin(alpha1) * Math.Sin(alpha2) * Math.Cos(d12));
            double d13 = Math.Atan2(Math.Sin(d12) * Math.Sin(alpha1) * Math.Sin(alpha2), Math.Cos(alpha2) + Math.Cos(alpha1) * Math.Cos(alpha3));
            translate(lat1, lon1, bearing1, d13 * EarthRadiusNm, out lat, out lon);
            return true;
        }

        /// <summary>The eighth of the compass a direction points to, as its letters (N, NE, E ... NW).</summary>
        public static string quad(int direction)
        {
            string[] quadrants = { "N", "NE", "E", "SE", "S", "SW", "W", "NW" };
            return quadrants[(int)Math.Round(((direction % 360) + 360) % 360 / 45.0) % 8];
        }

        /// <summary>
        /// A position as CDU text, latitude then longitude: hemisphere, whole degrees, the degree mark and minutes
        /// to a tenth (N45"30.0W122"18.5); compact drops the mark and the point (N453000W1221850). The format of
        /// CommandHelper's single-coordinate formatter.
        /// </summary>
        public static string formatLatLon(double lat, double lon, bool compact)
        {
            string text = "";
            foreach (double value in new[] { lat, lon })
            {
                bool isLat = text.Length == 0;
                double v = Math.Abs(value), minutes = (v - (int)v) * 60;
                text += (value < 0 ? (isLat ? "S" : "W") : (isLat ? "N" : "E")) + ((int)v).ToString(isLat ? "00" : "000")
                    + (compact ? minutes.ToString("00.0").Replace(".", "") : "\"" + minutes.ToString("00.0"));
            }
            return text;
        }
    }
}
