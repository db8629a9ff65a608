using System;

namespace ZenreVio
{
    /// <summary>
    /// The GPS constellation a receiver (XmlFileHelper) tracks, as the nominal 24 satellites: six
    /// orbit planes 60° apart, inclined 55°, four satellites each, 26,560 km from the earth's
    /// centre, one orbit per half sidereal day. A satellite counts as visible 5° or more above
    /// the horizon.
    /// </summary>
    internal sealed class GPSOrbital
    {
        private const double earthRadius = 6378137.0;
        private const double orbitRadius = 26560000.0;
        private const double orbitSeconds = 43082.0;
        private const double siderealDaySeconds = 86164.0;
        private const double inclination = 55.0 * Math.PI / 180.0;
        private const double elevationMask = 5.0 * Math.PI / 180.0;
        private static readonly DateTime epoch = new DateTime(2000, 1, 1, 12, 0, 0, DateTimeKind.Utc);

        /// <summary>How many satellites are visible from the position (degrees, altitude in feet) at the time.</summary>
        public int GPSVisible(double latitude, double longitude, double altitude, DateTime time)
        {
            double seconds = (time - epoch).TotalSeconds;
            double lat = latitude * Math.PI / 180.0;
            double lon = longitude * Math.PI / 180.0;
            double r = earthRadius + altitude * 0.3048;
            // Receiver in earth-fixed coordinates and its local up direction.
            double ux = Math.Cos(lat) * Math.Cos(lon), uy = Math.Cos(lat) * Math.Sin(lon), uz = Math.Sin(lat);
            double rx = r * ux, ry = r * uy, rz = r * uz;
            // The earth's turn since the epoch, to take the orbits into earth-fixed coordinates.
            double earthAngle = 2.0 * Math.PI * seconds / siderealDaySeconds;
            int visible = 0;
            for (int plane = 0; plane < 6; plane++)
            {
                double node = plane * Math.PI / 3.0 - earthAngle;
                for (int slot = 0; slot < 4; slot++)
                {
                    double u = 2.0 * Math.PI * (slot / 4.0 + plane / 24.0 + seconds / orbitSeconds);
                    double xp = orbitRadius * Math.Cos(u), yp = orbitRadius * Math.Sin(u);
                    double sx = xp * Math.Cos(node) - yp * Math.Cos(inclination) * Math.Sin(node);
                    double sy = xp * Math.Sin(node) + yp * Math.Cos(inclination) * Math.Cos(node);
                    double sz = yp * Math.Sin(inclination);
                    double dx = sx - rx, dy = sy - ry, dz = sz - rz;
                    double range = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                    if (Math.Asin((dx * ux + dy * uy + dz * uz) / range) >= elevationMask)
                        visible++;
                }
            }
            return visible;
        }
    }
}
