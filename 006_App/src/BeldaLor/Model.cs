/*
 * Declares data-contract classes for a vertical-profile point, a map symbol, a wind entry and a
 * holding operation, with explicit contract and member names so the serialized names are fixed
 * independently of the C# names. The classes share no state and hold public fields. Only MapItem
 * has a constructor, and only HoldingOp adds behaviour: an equality test over a subset of its
 * fields.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace BeldaLor

{
    /// <summary>
    /// Represent a single point on the vertical profile
    /// </summary>
    [DataContract(Name = "vnavDataEntry_t")]
    class VerticalProfile
    {
        [DataMember(Name = "lat")]
        public double lat;
        [DataMember(Name = "lon")]
        public double lon;
        [DataMember(Name = "track")]
        public double track;
        [DataMember(Name = "nm")]
        public int nm;
        /// <summary>
        /// Holds per-point profile values. No length or layout is enforced here, so consumers must
        /// agree on what each index means.
        /// </summary>
        [DataMember(Name = "data")]
        public float[] data;
    }

    [DataContract(Name = "mapItem")]
    class MapItem
    {
        [DataMember(Name = "type")]
        public MapItemType type;
        [DataMember(Name = "lat")]
        public double lat;
        [DataMember(Name = "lon")]
        public double lon;
        [DataMember(Name = "mapItemColor")]
        public MapItemColorEnum mapItemColor;
        [DataMember(Name = "label")]
        public string label;
        /// <summary>
        /// Sets every serialized field. When no color is passed, mapItemColor is Auto.
        /// </summary>
        public MapItem(MapItemType itemType, string text, double latitude, double longitude, MapItemColorEnum color = MapItemColorEnum.Auto)
        {
            type = itemType;
            label = text;
            lat = latitude;
            lon = longitude;
            mapItemColor = color;
        }

        /// <summary>
        /// Auto is the first member and so has value 0, the value a MapItemColorEnum field holds
        /// when never assigned.
        /// </summary>
        public enum MapItemColorEnum
        {
            Auto,
            Cyan,
            White,
            Magenta,
            Green
        }

        /// <summary>
        /// None is value 0, so a MapItemType field that was never assigned reads as None.
        /// </summary>
        public enum MapItemType
        {
            None,
            Airport,
            VOR,
            VORDME,
            DME,
            FIX,
            WPT,
            NDB,
            ILSDME
        }
    }

    [DataContract(Name = "pmdgWindEntry")]
    class WindEntry
    {
        [DataMember(Name = "alt")]
        public int alt;
        [DataMember(Name = "heading")]
        public int heading;
        [DataMember(Name = "speed")]
        public int speed;
        [DataMember(Name = "isCruise")]
        public bool isCruise;
    }

    [DataContract(Name = "pmdgHoldingOp")]
    class HoldingOp
    {
        [DataMember(Name = "isTurn")]
        public bool isTurn;
        [DataMember(Name = "lat")]
        public double lat;
        [DataMember(Name = "lon")]
        public double lon;
        [DataMember(Name = "centerLat")]
        public double centerLat;
        [DataMember(Name = "centerLon")]
        public double centerLon;
        [DataMember(Name = "trueTrack")]
        public double trueTrack;
        [DataMember(Name = "radius")]
        public double radius;
        [DataMember(Name = "rightTurn")]
        public bool rightTurn;
        [DataMember(Name = "exit")]
        public bool exit;

        /// <summary>
        /// Uses "as", so null or a non-HoldingOp argument yields false. It compares isTurn, lat,
        /// lon, trueTrack, radius and rightTurn with exact ==. centerLat, centerLon and exit are
        /// ignored, so two ops that differ only in those fields are equal. By contrast, lat 1.0
        /// against 1.0000001 makes them unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            HoldingOp op = obj as HoldingOp;
            return (op != null) && (this.isTurn == op.isTurn && this.lat == op.lat && this.lon == op.lon &&
                this.trueTrack == op.trueTrack && this.radius == op.radius && this.rightTurn == op.rightTurn);
        }
    }
}
