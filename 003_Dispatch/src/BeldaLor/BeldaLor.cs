/*
 * Defines data-contract types for map data: an elevation grid with its center, size and scaling
 * values, runways, and legs of a route path that can carry distance labels. Only members marked
 * DataMember are serialized. The runway id, runwayNumber and elevation, and the leg sequencing,
 * distance and drawing fields, exist only in memory.
 */
using System.Runtime.Serialization;

namespace BeldaLor
{
    [DataContract]
    public class DemData
    {
        /// <summary>
        /// Grid values in one flat array; how they map onto width and height is decided by the code
        /// that fills the array.
        /// </summary>
        [DataMember]
        public short[] data;

        [DataMember]
        public double centerLat;

        [DataMember]
        public double centerLon;

        [DataMember]
        public int width;

        [DataMember]
        public int height;

        [DataMember]
        public int factor;

        [DataMember]
        public int groundCutoffAlt;
    }

    [DataContract]
    public class MapRunway
    {
        [DataMember]
        public double lat;

        [DataMember]
        public double lon;

        [DataMember]
        public float trueHeading;

        [DataMember]
        public string label;

        [DataMember]
        public short length;

        [DataMember]
        public string icao;

        /// <summary>
        /// id and runwayNumber are not DataMembers, so after deserialization they keep their
        /// default of zero; only the constructor sets them.
        /// </summary>
        public int id;

        public short runwayNumber;

        /// <summary>The threshold elevation (ft), which the navigation database gives; not serialized.</summary>
        public int elevation;

        /// <summary>
        /// Sets every field except elevation, which stays 0 until assigned separately.
        /// </summary>
        public MapRunway(int id, double lat, double lon, float trueHeading, short runwayNumber, short length, string label, string icao)
        {
            this.id = id;
            this.lat = lat;
            this.lon = lon;
            this.trueHeading = trueHeading;
            this.runwayNumber = runwayNumber;
            this.label = label;
            this.length = length;
            this.icao = icao;
        }
    }

    [DataContract]
    public class RouteItemLabel
    {
        [DataMember]
        public double miles;

        [DataMember]
        public string text;
    }

    [DataContract]
    public class MapLeg
    {
        [DataMember]
        public double lat;

        [DataMember]
        public double lon;

        [DataMember]
        public PathItemTypeEnum itemType;

        [DataMember]
        public bool isMissedApproach;

        [DataMember]
        public string label;

        [DataMember]
        public MapItem.MapItemType labelType;

        [DataMember]
        public string turnDirection;

        [DataMember]
        public float radius;

        [DataMember]
        public float turnHeadingIn;

        [DataMember]
        public float turnHeadingOut;

        /// <summary>
        /// From here down no field is a DataMember, so a deserialized leg has zero, null or false
        /// in all of them until the code sets them again.
        /// </summary>
        public int sequence;

        /// <summary>
        /// Nullable so that a leg with no distance is told apart from a leg with a distance of
        /// zero.
        /// </summary>
        public double? distanceNm;

        public bool isFlyOver;

        public bool isHold;

        public bool isDashed;

        public bool hasArc;

        public int segmentIndex;

        public double totalDistance;

        /// <summary>
        /// Labels that are each placed at a distance in miles along the route; not serialized with
        /// the leg.
        /// </summary>
        public RouteItemLabel[] routeLabels;
    }
}
