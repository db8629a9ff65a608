/*
 * Holds a private stopwatch and three settable doubles, with Duration starting at 200 and Exponent
 * at 2.
 */
using System.Diagnostics;

namespace SharpAdditions
{
    public class Curve
    {
        private readonly Stopwatch _stopwatch = new Stopwatch();

        public double Tension { get; set; }
        public double Duration { get; set; } = 200d;
        public double Exponent { get; set; } = 2d;
    }
}
