using BeldaLor;

namespace CyvoTor
{
    /// <summary>
    /// The terrain elevation model the map's terrain display, the vertical profile and the radio
    /// altitude read. No terrain data ships with the program, so the ground is at sea level and
    /// the grids are empty.
    /// </summary>
    public class DEM
    {
        public static readonly DEM instance = new DEM();

        /// <summary>The ground elevation at a position.</summary>
        public double getGroundAlt(double lat, double lon)
        {
            return 0;
        }

        /// <summary>The terrain grid around a position for the map, with the altitude below which the ground is not drawn.</summary>
        public DemData getDemData(double lat, double lon, int nm, int factor, int groundCutoffAlt)
        {
            return new DemData { data = new short[0], centerLat = lat, centerLon = lon, factor = factor, groundCutoffAlt = groundCutoffAlt };
        }

        /// <summary>The terrain along the track ahead for the vertical profile.</summary>
        public VerticalProfile getVerticalProfile(double lat, double lon, int nm, double track, int groundCutoffAlt)
        {
            return new VerticalProfile { lat = lat, lon = lon, track = track, nm = nm, data = new float[0] };
        }
    }
}
