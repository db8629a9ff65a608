using System.Xml.Linq;

namespace CyvoTor
{
    /// <summary>
    /// A place of an airport where the aircraft can be put (a runway threshold or a gate), listed
    /// in its order for the instructor's reposition page.
    /// </summary>
    public class StartPosition
    {
        public string name;
        public double lat;
        public double lon;
        public float elevation;
        public double heading;
        public int orderKey;
        public bool isRunway;

        /// <summary>The reposition to this place: on the ground, or in the air (for a climb-out) when airborne is set.</summary>
        public Position toPosition(bool airborne)
        {
            return new Position { name = name, lat = lat, lon = lon, altitude = elevation, heading = heading, onGround = !airborne, valid = true };
        }

        public XElement toXML()
        {
            return new XElement("startPosition", new XAttribute("name", name), new XAttribute("slot", orderKey), new XAttribute("runway", isRunway));
        }
    }
}
