using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Xml.Linq;

namespace BeldaLor
{
    /// <summary>Navigation and display arithmetic shared by the displays.</summary>
    internal static partial class util
    {
        private const double EarthRadiusNm = 3440.065;

        private static double Rad(double deg) { return deg * Math.PI / 180; }
        private static double Deg(double rad) { return rad * 180 / Math.PI; }

        /// <summary>True during the first half of each period of the given seconds.</summary>
        public static bool blink(double periodSeconds)
        {
            return DateTime.Now.TimeOfDay.TotalSeconds % periodSeconds < periodSeconds / 2;
        }

        /// <summary>Great-circle distance in nautical miles.</summary>
        public static double distance(double lat1, double lon1, double lat2, double lon2)
        {
            double dLat = Rad(lat2 - lat1), dLon = Rad(lon2 - lon1);
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(Rad(lat1)) * Math.Cos(Rad(lat2)) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
            return 2 * EarthRadiusNm * Math.Asin(Math.Min(1, Math.Sqrt(a)));
        }

        /// <summary>Initial true bearing from the first point to the second, 0..360.</summary>
        public static double trueBearing(double lat1, double lon1, double lat2, double lon2)
        {
            double dLon = Rad(lon2 - lon1);
            double y = Math.Sin(dLon) * Math.Cos(Rad(lat2));
            double x = Math.Cos(Rad(lat1)) * Math.Sin(Rad(lat2)) - Math.Sin(Rad(lat1)) * Math.Cos(Rad(lat2)) * Math.Cos(dLon);
            return (Deg(Math.Atan2(y, x)) + 360) % 360;
        }

        /// <summary>Moves a point the given nautical miles along a true bearing.</summary>
        public static void translate(double lat, double lon, double bearing, double miles, out double lat2, out double lon2)
        {
            double d = miles / EarthRadiusNm, b = Rad(bearing), p1 = Rad(lat);
            double p2 = Math.Asin(Math.Sin(p1) * Math.Cos(d) + Math.Cos(p1) * Math.Sin(d) * Math.Cos(b));
            double l2 = Rad(lon) + Math.Atan2(Math.Sin(b) * Math.Sin(d) * Math.Cos(p1), Math.Cos(d) - Math.Sin(p1) * Math.Sin(p2));
            lat2 = Deg(p2);
            lon2 = (Deg(l2) + 540) % 360 - 180;
        }

        /// <summary>Signed difference from the second heading to the first, -180..180.</summary>
        public static double headingDelta(double heading, double reference)
        {
            return ((heading - reference) % 360 + 540) % 360 - 180;
        }

        /// <summary>Heading rounded to whole degrees, 360 for north.</summary>
        public static int roundHeading(double heading)
        {
            int h = (int)Math.Round(((heading % 360) + 360) % 360);
            return h == 0 ? 360 : h;
        }

        /// <summary>Distance text: tenths below 10 nm, whole miles above.</summary>
        public static string formatDistance(double miles)
        {
            return miles < 10 ? miles.ToString("0.0") : Math.Round(miles).ToString("0");
        }

        /// <summary>Screen offset of a point from the centre, north up turned by the heading; the scale is the
        /// map's screen units a mile (what the map renderer calls nauticalMilesPerScreenPixel and multiplies by).</summary>
        public static void latlon2XY(double lat, double lon, double centerLat, double centerLon, double unitsPerMile, double heading, out float x, out float y)
        {
            double miles = distance(centerLat, centerLon, lat, lon) * unitsPerMile;
            double bearing = Rad(trueBearing(centerLat, centerLon, lat, lon) - heading);
            x = (float)(miles * Math.Sin(bearing));
            y = (float)(-miles * Math.Cos(bearing));
        }

        /// <summary>Turn radius in nautical miles at a ground speed and bank; the rate in degrees a second comes out.</summary>
        public static double turnRadius(double groundSpeed, double bank, out double rate)
        {
            double v = groundSpeed * 1852.0 / 3600.0;
            double r = v * v / (9.81 * Math.Tan(Rad(bank)));
            rate = Deg(v / r);
            return r / 1852.0;
        }

        /// <summary>Logistic curve through 0 at -1 and 1 at 1 with the given steepness.</summary>
        public static double sigmoid(double x, double steepness)
        {
            return 1 / (1 + Math.Pow(steepness, -x));
        }

        public static double reverseSigmoid(double x, double steepness)
        {
            return 1 - sigmoid(1 - x, steepness);
        }

        /// <summary>Shuts the computer down (the server asks for it when allowed in the settings).</summary>
        public static void shutdown()
        {
            Process.Start("shutdown", Environment.OSVersion.Platform == PlatformID.Unix ? "-h now" : "/s /t 0");
        }
    }

}

namespace Gauges
{
    /// <summary>The display colours; config.xml may override them in a palette element.</summary>
    internal static class Palette
    {
        public static Color green = Color.FromArgb(0, 255, 0);
        public static Color orange = Color.FromArgb(255, 160, 0);
        public static Color magenta = Color.FromArgb(255, 0, 255);
        public static Color blue = Color.FromArgb(0, 255, 255);
        public static Color red = Color.Red;
        public static Color gray = Color.FromArgb(128, 128, 128);
        public static Color tftBackground = Color.Black;
        public static Color gaugeLineGray = Color.FromArgb(200, 200, 200);
        public static Color cyan = Color.Cyan;
        public static Color attitudeSky = Color.FromArgb(0, 120, 255);
        public static Color attitudeGround = Color.FromArgb(150, 90, 30);
        public static Color gaugeGray = Color.FromArgb(60, 60, 60);

        public static Brush greenBrush, orangeBrush, magentaBrush, blueBrush, redBrush, grayBrush, tftBackgroundBrush, cyanBrush, attitudeSkyBrush, attitudeGroundBrush, gaugeGrayBrush;

        static Palette() { MakeBrushes(); }

        private static string[] Names = { "green", "orange", "magenta", "blue", "red", "gray", "tftBackground", "gaugeLineGray", "cyan", "attitudeSky", "attitudeGround", "gaugeGray" };

        private static void MakeBrushes()
        {
            greenBrush = new SolidBrush(green); orangeBrush = new SolidBrush(orange); magentaBrush = new SolidBrush(magenta);
            blueBrush = new SolidBrush(blue); redBrush = new SolidBrush(red); grayBrush = new SolidBrush(gray);
            tftBackgroundBrush = new SolidBrush(tftBackground); cyanBrush = new SolidBrush(cyan);
            attitudeSkyBrush = new SolidBrush(attitudeSky); attitudeGroundBrush = new SolidBrush(attitudeGround); gaugeGrayBrush = new SolidBrush(gaugeGray);
        }

        private static Color Get(string name)
        {
            return (Color)typeof(Palette).GetField(name).GetValue(null);
        }

        /// <summary>Reads &lt;palette&gt;&lt;color name=".." value="#rrggbb"/&gt;; missing entries keep their defaults.</summary>
        public static void Load(XDocument document)
        {
            foreach (XElement color in document.Descendants("palette").Elements("color"))
            {
                var field = typeof(Palette).GetField((string)color.Attribute("name") ?? "");
                if (field != null && field.FieldType == typeof(Color))
                    field.SetValue(null, ColorTranslator.FromHtml((string)color.Attribute("value")));
            }
            MakeBrushes();
        }

        public static XElement ToXml()
        {
            return new XElement("palette", Names.Select(n => new XElement("color", new XAttribute("name", n), new XAttribute("value", ColorTranslator.ToHtml(Get(n))))));
        }
    }

    /// <summary>Times one kind of server request; debug shows the last duration in ms.</summary>
    internal sealed class dataTimer
    {
        private readonly Stopwatch watch = new Stopwatch();
        public string debug = "0";

        public void start() { watch.Restart(); }

        public void stop()
        {
            watch.Stop();
            debug = watch.ElapsedMilliseconds.ToString();
        }
    }
}
