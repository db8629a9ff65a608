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
    }
}
