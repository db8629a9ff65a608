using System;

namespace ZenreVio
{
    /// <summary>
    /// Sunrise and sunset (UTC) of one day at one place, from the almanac sunrise equation with
    /// the standard 90.833° zenith. Where the sun stays up or down all day, cosH is held at its
    /// limit, so sunrise and sunset meet at midnight or noon.
    /// </summary>
    public sealed class SolarInfo
    {
        public DateTime Sunrise { get; private set; }
        public DateTime Sunset { get; private set; }

        public static SolarInfo ForDate(double lat, double lon, DateTime date)
        {
            return new SolarInfo
            {
                Sunrise = date.Date.AddHours(utcHour(lat, lon, date.DayOfYear, true)),
                Sunset = date.Date.AddHours(utcHour(lat, lon, date.DayOfYear, false))
            };
        }

        private static double utcHour(double lat, double lon, int day, bool rising)
        {
            const double rad = Math.PI / 180.0;
            double lngHour = lon / 15.0;
            double t = day + ((rising ? 6.0 : 18.0) - lngHour) / 24.0;
            double m = 0.9856 * t - 3.289;
            double l = norm(m + 1.916 * Math.Sin(m * rad) + 0.020 * Math.Sin(2 * m * rad) + 282.634, 360.0);
            double ra = norm(Math.Atan(0.91764 * Math.Tan(l * rad)) / rad, 360.0);
            ra = (ra + (Math.Floor(l / 90.0) - Math.Floor(ra / 90.0)) * 90.0) / 15.0;
            double sinDec = 0.39782 * Math.Sin(l * rad);
            double cosDec = Math.Cos(Math.Asin(sinDec));
            double cosH = (Math.Cos(90.833 * rad) - sinDec * Math.Sin(lat * rad)) / (cosDec * Math.Cos(lat * rad));
            double h = Math.Acos(Math.Max(-1.0, Math.Min(1.0, cosH))) / rad;
            h = (rising ? 360.0 - h : h) / 15.0;
            return norm(h + ra - 0.06571 * t - 6.622 - lngHour, 24.0);
        }

        private static double norm(double value, double range)
        {
            value %= range;
            return value < 0 ? value + range : value;
        }
    }
}
