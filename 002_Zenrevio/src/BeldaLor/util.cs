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

        /// <summary>True for a right turn direction of the navigation data ("R"), false for a left one ("L").</summary>
        private static bool? turnRight(string turnDirection)
        {
            if (string.IsNullOrEmpty(turnDirection))
                return null;
            char c = char.ToUpperInvariant(turnDirection[0]);
            return c == 'R' ? true : c == 'L' ? (bool?)false : null;
        }

        /// <summary>
        /// The angle (0..360) turned from the first heading to the second in the turn direction ("L" or "R");
        /// without a direction the smaller turn, unsigned.
        /// </summary>
        public static double headingDelta(double heading, double target, string turnDirection)
        {
            bool? right = turnRight(turnDirection);
            if (right == null)
                return Math.Abs(headingDelta(target, heading));
            double delta = ((right.Value ? target - heading : heading - target) % 360.0 + 360.0) % 360.0;
            return delta;
        }

        /// <summary>How far (nm) before a fly-by fix a turn of the angle starts at the ground speed and bank.</summary>
        public static double turnAnticipation(double turnAngle, double groundSpeed, double bank)
        {
            double rate;
            double radius = turnRadius(groundSpeed, bank, out rate);
            return radius * Math.Tan(Math.Min(Math.Abs(turnAngle), 179.0) / 2.0 * Math.PI / 180.0);
        }

        /// <summary>The turn anticipation a fix may take and still be flown by: that of a 90° turn at 25° bank.</summary>
        public static double minimumWaypointApproach(double groundSpeed)
        {
            return turnAnticipation(90.0, groundSpeed, 25.0);
        }

        /// <summary>
        /// The turn at the ground speed and bank from the course at (lat, lon) to the new course, in the turn
        /// direction ("L"/"R"; without one the smaller turn): its exit point, its centre and its radius (nm).
        /// </summary>
        public static void afterTurn(double lat, double lon, double course, double newCourse, string turnDirection, double groundSpeed, double bank, ref double exitLat, ref double exitLon, ref double centerLat, ref double centerLon, ref double radius)
        {
            double rate;
            radius = turnRadius(groundSpeed, bank, out rate);
            bool right = turnRight(turnDirection) ?? headingDelta(newCourse, course) >= 0;
            double side = right ? 90.0 : -90.0;
            translate(lat, lon, course + side, radius, out centerLat, out centerLon);
            translate(centerLat, centerLon, newCourse - side, radius, out exitLat, out exitLon);
        }

        /// <summary>
        /// The turn at the ground speed and bank from the course at (lat, lon) until the aircraft heads straight
        /// for the fix, in the turn direction ("L"/"R"; without one towards the fix): where it ends, its side,
        /// the course after it and its radius (nm). False when the fix lies inside the turn.
        /// </summary>
        public static bool calcTurn(double lat, double lon, double course, double groundSpeed, double bank, string turnDirection, double fixLat, double fixLon, out double endLat, out double endLon, out string turnSide, out double newCourse, out double radius)
        {
            double rate;
            radius = turnRadius(groundSpeed, bank, out rate);
            bool right = turnRight(turnDirection) ?? headingDelta(trueBearing(lat, lon, fixLat, fixLon), course) >= 0;
            turnSide = right ? "R" : "L";
            translate(lat, lon, course + (right ? 90.0 : -90.0), radius, out double centerLat, out double centerLon);
            double d = distance(centerLat, centerLon, fixLat, fixLon);
            if (d <= radius)
            {
                endLat = lat;
                endLon = lon;
                newCourse = course;
                return false;
            }
            // The tangent from the fix touches the circle this far round from the line centre-fix.
            double offset = Math.Acos(radius / d) * 180.0 / Math.PI;
            double bearing = trueBearing(centerLat, centerLon, fixLat, fixLon);
            double tangent = right ? bearing - offset : bearing + offset;
            translate(centerLat, centerLon, tangent, radius, out endLat, out endLon);
            newCourse = ((right ? tangent + 90.0 : tangent - 90.0) % 360.0 + 360.0) % 360.0;
            return true;
        }

        /// <summary>A time entered as HHMM (a trailing Z allowed) on the day of now; false for other text.</summary>
        public static bool parseTime(string text, DateTime now, out DateTime time)
        {
            time = now;
            string value = (text ?? "").Trim().ToUpperInvariant().TrimEnd('Z');
            if (value.Length != 4 || !int.TryParse(value, out int hhmm) || hhmm < 0)
                return false;
            int hours = hhmm / 100, minutes = hhmm % 100;
            if (hours > 23 || minutes > 59)
                return false;
            time = new DateTime(now.Year, now.Month, now.Day, hours, minutes, 0, now.Kind);
            return true;
        }
    }
}
