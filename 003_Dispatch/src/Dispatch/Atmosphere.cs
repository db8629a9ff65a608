using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Dispatch
{
    /// <summary>
    /// Only knots are stored; metres per second is always derived from them, so there is no second
    /// value to keep in step.
    /// </summary>
    internal struct Speed
    {
        private double knots;

        public double Knots
        {
            get
            {
                return knots;
            }
            set
            {
                knots = value;
            }
        }

        public double MetersPerSecond
        {
            get
            {
                // One knot is 1852 m per 3600 s, about 0.514444 m/s, so 100 knots gives 51.4444
                // m/s.
                return Knots * 0.514444;
            }
        }
    }

    internal class InterpolationTable
    {
        private Dictionary<double, double[]> Data;
        private double[] sortedAltitude;

        public InterpolationTable(Dictionary<double, double[]> b)
        {
            // The dictionary is kept by reference, not copied, so changes to it by the caller
            // after construction are not reflected in sortedAltitude.
            this.Data = b;
            // Altitudes are sorted ascending once here, so later lookups can walk them in order
            // without re-sorting the dictionary keys.
            this.sortedAltitude = b.Keys.OrderBy(_ => _).ToArray();
        }
    }

    internal class MovingAverage
    {
        private readonly double[] buffer;
        private readonly int bufferLenght;
        private int bufferIndex;

        public double Average
        {
            // Slots never filled are still zero and pull the average down until the buffer has
            // been filled once; a zero length makes Average throw on the empty array.
            get { return buffer.Average(); }
        }

        public MovingAverage(int b)
        {
            this.bufferLenght = b;
            // The buffer length is fixed at construction and cannot change afterwards.
            this.buffer = new double[this.bufferLenght];
        }
    }

    // ===========================================================================
    internal class GaugeTick
    {
        public enum TickStyle
        {
            ZERO,
            HASH,
            NONE
        }

        private TickStyle style;
        private int                      minimum;
        private int                      maximum;
        private int                      value;
        private FontRef                  font;
        private float                    noiseStrength;
        private float                    bottom;
        private float                    yPosn;
        private float                    range;
        // This is adjusted to fit the bitmap... 
        public float labelSize;

        private double                   spaceValue;
        private GaugeTick                spacePlot;
        private float                    spaceYposn;
        public float                     scaleFactor;

        private BrushRef brush;
        public FillBrush fill = FillBrush.None;

        // -----------------------------------------------------------------------

        public GaugeTick(FontRef          f, GaugeTick s, int          mi, int   ma,
            int   v, TickStyle p, float nS, float bo, float yP, float ra, Color c)
        {
            font          = f;
            noiseStrength = nS;
            bottom        = bo;
            range         = ra;
            yPosn         = yP;
            minimum       = mi;
            maximum       = ma;
            // The label defaults to 40% of the range, for example a range of 25 gives a label size
            // of 10.
            labelSize     = ra / 2.5f;
            value         = v;
            spacePlot     = s;
            style         = p;
            // Centres the space label vertically in the range band: bottom plus half the range,
            // less half the font height, nudged up half a pixel.
            spaceYposn    = bo + ra/2 - f.Height/2 - 0.5f;
            brush         = new HatchFill(HatchPattern.DarkDownwardDiagonal, c);

            if (s != null)     // This is a Plot in the lower half of the ladder.
            {
                // A tick with a space plot uses a larger label, two thirds of 2.2 times the range,
                // so a range of 15 gives 11 instead of 6.
                labelSize = ra * 2.2f / 3;
            }
        }
    }

    internal partial class NoiseGrid
    {
        private Random random;
        private double radius;
        private float[,] grid;
        public int Width;
        public int Height;

        public NoiseGrid(int width, int height, int seed)
        {
            Width = width;
            Height = height;
            // The radius is half the diagonal, the distance from the grid centre to a corner; a 6
            // by 8 grid gives 5.
            radius = Math.Sqrt(0.25 * width * width + 0.25 * height * height);
            // A fixed seed reproduces the same grid for the same size and seed.
            random = new Random(seed);
            Initialize();
        }
    }

    // ===========================================================================

    internal static class HexConverter
    {
        public static string FormatHex(long c)
        {
            // Prints uppercase hexadecimal with no prefix or padding, so 255 becomes "FF";
            // negative values print their full two's complement form.
            return c.ToString("X");
        }
    }

    internal static partial class HexParser
    {
        public static string NormalizeHex(string b)
        {
            return HexConverter.ToHexString(ParseHex(b));
        }

        public static string HexTextFormat(string b)
        {
            return HexConverter.FormatHex(ParseHex(b));
        }
    }

    internal static partial class HexInversion
    {
        public static long InvertHexValue(string b)
        {
            return HexConverter.Invert(ReadHex(b));
        }

        public static string InvertHexText(string b)
        {
            return HexConverter.FormatHex(HexConverter.Invert(ReadHex(b)));
        }
    }

    internal class StandardAtmosphere
    {
        /// <summary>
        /// Only the tropopause altitude is settable; the pressure at the tropopause and the lapse
        /// rates stay at their ISA values and are not recomputed.
        /// </summary>
        public static void SetTropopauseAltitude(double c)
        {
            tropopauseAltitude = c;
        }

        private static double seaLevelPressure = 101325;     // Pa (Sea Level pressure ISA)
        private static double tropopausePressure = 22632.05545875171;   // Pa
        private static double stratosphere20kmPressure = 5474.884659730908;    // Pa
        private static double stratosphere32kmPressure = 868.0176477556424;     // Pa
        private static double seaLevelPressureMb = 1013.25;        // mb
        private static double seaLevelPressureInHg = 29.92;            // inHg
        /// <summary>
        /// 29.92 inHg times 25.4 gives about 760 mmHg.
        /// </summary>
        private static double seaLevelPressureMmHg = seaLevelPressureInHg * 25.4; // mmHg
        private static double seaLevelTemperature = 288.15;     // K  (Sea Level temperature ISA)
        private static double tropopauseTemperature = 216.65;     // K  (At the tropopause)
        private static double lowerStratosphereTemperature = 216.65;     // K  (In the lower stratosphere)
        /// <summary>
        /// 11000 m divided by 0.3048 m per foot.
        /// </summary>
        private static double tropopauseAltitude = 36089.238845144355;  // feet per ISA 
        private static double stratosphere20kmAltitude = 65616.79790026246;  // feet per ISA
        private static double stratosphere32kmAltitude = 104986.87664041994;  // feet per ISA
        /// <summary>
        /// -0.0065 K per metre times 0.3048 metres per foot.
        /// </summary>
        private static double troposphereLapseRateFt = -.0019812;    // K per feet
        private static double troposphereLapseRateM = -.0065;    // K per m
        private static double stratosphereLapseRateFt = .0003048;   // K per feet
        private static double stratosphereLapseRateM = .001;        // K per m
        private static double psiPerPa = .000145037737730209; // psi per Pa
        /// <summary>
        /// Derived from the two sea-level pressures, so about 0.02953 inHg per mb.
        /// </summary>
        private static double inHgPerMb = seaLevelPressureInHg / seaLevelPressureMb; // inHg per mb
        private static double mmHgPerMb = seaLevelPressureMmHg / seaLevelPressureMb; // mmHg per mb
        private static double densityConversion = 16.0184633739601;     // kg/m^3 per lb/ft^3
        private static double metersPerFoot = 0.3048;            // m per ft
        private static double nmPerFoot = 0.000164578833693305; // nm per ft
        private static double metersPerNm = 1852;              // m per nm
        private static double knotsPerFtSec = nmPerFoot * 3600;     // knot per ft/sec
        private static double mphPerFtSec = 0.6818181818181818;     // mph per ft/sec
        private static double kmhPerFtSec = metersPerFoot * 3600 / 1000;     // km/hr per ft/sec
        private static double knotsPerMSec = 3600 / metersPerNm;       // knot per m/sec
        /// <summary>
        /// About 1.6878 feet per second per knot, the reciprocal of knotsPerFtSec.
        /// </summary>
        private static double ftSecPerKnot = 1 / (nmPerFoot * 3600);  // ft/sec per nm/hr
        private static double gasConstant = 287.053;             // m^2/s^2 K  (Gas constant specific to dry air) 
        private static double gravity = 9.80665;             // m/s^2  (Gravity acceleration)
        private static double gravityOverGasConstantFt = gravity * metersPerFoot / gasConstant;   // K/ft 
        private static double gravityOverGasConstantM = gravity / gasConstant;           // K/m
        private static double isentropicCoefficient = 1.4;               // isentropic coefficient (dry air) [-]
        private static double dryAirConstant = isentropicCoefficient * gasConstant / (metersPerFoot * metersPerFoot);      // ft^2/s^2 K
        /// <summary>
        /// Square root of 1.4 times 287.053 times 288.15, about 340.3 m/s.
        /// </summary>
        private static double seaLevelSoundSpeed = Math.Sqrt(isentropicCoefficient * gasConstant * seaLevelTemperature); // m/sec (sound speed at sea level ISA)
        private static double referencePressure = 101325;           // Pa  (Reference pressure for Mach to IAS comput.)
        private static double seaLevelSoundSpeedKnots = seaLevelSoundSpeed * knotsPerMSec; // nm/hr for Mach to IAS comput.

        private static double seaLevelDensity = 1.225; // Sea level air density kg/m^3
        private static double celsiusToKelvin = 273.15; // Celcius to Kelvin
        /// <summary>
        /// Static fields initialise in text order, so a field derived from another must appear
        /// after it or it reads zero.
        /// </summary>
        private static double celsiusToFahrenheitScale = 1.8;     // Celcius to Fahrenheit scaling
        private static double celsiusToFahrenheitDelta = 32;    // Celcius to Fahrenheit delta

        private static double fahrenheitToCelsiusScale = 1.8; // Fahrenheit to Celcius rescaling
    }
}
