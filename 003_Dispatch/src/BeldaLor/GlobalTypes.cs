/*
 * Defines the data contract types that are serialized: route items and vertical profiles, map
 * items, winds, audio clips, holding ops, beacon and intercom state, TCAS traffic and camera
 * offsets. Only fields marked DataMember are written to the serialized form. Unmarked ones, such
 * as speedIndex, Level, Remark, flyOver, the audio byte arrays, the TCAS counts and callSign,
 * exist only in memory on the side that set them. Most types are plain field bags. RouteItem's
 * constructors derive activeWaypoint from speedIndex. HoldingOp and IntercomStateDescriptor define
 * value equality, with hash codes built from a subset of the fields they compare.
 */
using System;
using System.Runtime.Serialization;

namespace BeldaLor
{
    /// <summary>
    /// One element of a route: its kind, position and label, plus optional altitude, ETA, turn
    /// geometry and vertical-path fields. isVirtual and isHarmonic split items by itemType alone,
    /// so an item moves between the two groups only when its itemType changes.
    /// </summary>
    [DataContract]
    public class RouteItem
    {
        /// <summary>
        /// Every other field keeps its default. lat and lon are 0, label, alt and ETA are null, and
        /// speedIndex is 0, so activeWaypoint is false; Level is 1 from its initializer.
        /// </summary>
        public RouteItem(RouteItem.ItemTypeEnum itemType)
        {
            this.itemType = itemType;
        }

        /// <summary>
        /// Like the one-argument form but with a position. speedIndex stays 0, so activeWaypoint is
        /// false even though no leg was given.
        /// </summary>
        public RouteItem(RouteItem.ItemTypeEnum itemType, double lat, double lon)
        {
            this.itemType = itemType;
            this.lat = lat;
            this.lon = lon;
        }

        /// <summary>
        /// speedIndex is the index of the leg the item belongs to; leg 1 is the active one, so activeWaypoint is
        /// derived from speedIndex rather than passed separately. Example: speedIndex = 1 gives true, and speedIndex = 0 or 2 gives false.
        /// </summary>
        public RouteItem(RouteItem.ItemTypeEnum itemType, double lat, double lon, string label, int? alt, DateTime? eta, int speedIndex, bool isMissedApproach, bool flyOver, bool isHidden = false, string remark = null)
        {
            this.itemType = itemType;
            this.lat = lat;
            this.lon = lon;
            this.label = label;
            this.alt = alt;
            this.ETA = eta;
            this.speedIndex = speedIndex;
            // Keep this in step with speedIndex. Only the constructors tie the two together, and later
            // writes to speedIndex do not update it.
            this.activeWaypoint = (speedIndex == 1);
            this.isMissedApproach = isMissedApproach;
            this.flyOver = flyOver;
            this.Remark = remark;
            this.IsHidden = isHidden;
        }

        /// <summary>
        /// This overload is for turn legs. It always marks the item as flown over and visible, and
        /// it leaves alt unset (null).
        /// </summary>
        public RouteItem(RouteItem.ItemTypeEnum itemType, double lat, double lon, string label, float headingIn, float headingOut, float radius, string turnDirection, DateTime? eta, int speedIndex, bool isMissedApproach)
        {
            this.itemType = itemType;
            this.lat = lat;
            this.lon = lon;
            this.label = label;
            this.ETA = eta;
            // Turn geometry is stored exactly as given, with no range check on the headings or
            // radius and no check of the turnDirection text.
            this.headingIn = headingIn;
            this.headingOut = headingOut;
            this.radius = radius;
            this.turnDirection = turnDirection;
            this.speedIndex = speedIndex;
            this.activeWaypoint = (speedIndex == 1);
            // Every item built through this overload is flagged as flown over, whatever the caller
            // intends.
            this.flyOver = true;
            this.IsHidden = false;
            this.isMissedApproach = isMissedApproach;
        }

        [DataMember]
        public bool isOffset;

        [DataMember]
        public RouteItem.ItemTypeEnum itemType;

        [DataMember]
        public float headingIn;

        [DataMember]
        public float headingOut;

        [DataMember]
        public float radius;

        [DataMember]
        public int? alt;

        [DataMember]
        public string turnDirection;

        [DataMember]
        public double lat;

        [DataMember]
        public double lon;

        [DataMember]
        public string label;

        [DataMember]
        public DateTime? ETA;

        /// <summary>
        /// Only this initializer sets it to 1. It is not a DataMember, so the serialized form does
        /// not carry it.
        /// </summary>
        public int Level = 1;

        /// <summary>
        /// The index of the route leg the item belongs to. Not serialized, so it is 0 after a round trip
        /// even when activeWaypoint comes back true.
        /// </summary>
        public int speedIndex;

        /// <summary>
        /// Not serialized. Only the full waypoint constructor sets it, from an optional argument
        /// that defaults to null.
        /// </summary>
        public string Remark;

        /// <summary>The point is flown over, not by (no turn is cut short before it).</summary>
        public bool flyOver;

        /// <summary>
        /// Not a DataMember. The turn-leg overload always clears it, and the full constructor takes
        /// it from an optional argument that defaults to false.
        /// </summary>
        public bool IsHidden;

        /// <summary>
        /// The distance (nm) along the route to the item, which the vertical path is laid on. Null means
        /// none has been computed. It is not serialized.
        /// </summary>
        public double? vnavMiles;

        /// <summary>A waypoint item, drawn with its label and constraints; the other items make up the lateral path.</summary>
        public bool isVirtual
        {
            // Example: Waypoint is the enum's first member, value 0, so an item whose itemType was
            // never set counts as virtual.
            get { return itemType == RouteItem.ItemTypeEnum.Waypoint; }
        }

        /// <summary>An item of the lateral path (a point, a turn or a break), whose turns the FMS rounds off.</summary>
        public bool isHarmonic
        {
            // Exact negation of isVirtual, so every item is exactly one of the two.
            // StraightPathTo, TurnTo, InitialPoint, PathBreak, USER, BEACON and COORDINATE all
            // count as harmonic.
            get { return !isVirtual; }
        }

        /// <summary>
        /// IsLocked and IsSelected are not DataMembers, and no constructor here sets them, so both
        /// start false.
        /// </summary>
        public bool IsLocked;

        public bool IsSelected;

        /// <summary>
        /// No constructor fills it, so it is null until assigned.
        /// </summary>
        [DataMember]
        public RouteItemLabel[] labels;

        [DataMember]
        public bool includeInVSD;

        [DataMember]
        public AlttypeEnum vnavAltType;

        [DataMember]
        public string vnavAltString;

        /// <summary>
        /// vnavAltType, vnavAltString and vnavAlt are serialized, unlike vnavMiles. No constructor
        /// sets them, so they keep their defaults (the enum's zero value, null, null) until
        /// assigned.
        /// </summary>
        [DataMember]
        public int? vnavAlt;

        /// <summary>
        /// The positioned constructors set it from speedIndex == 1. The one-argument and
        /// three-argument constructors leave it false.
        /// </summary>
        [DataMember]
        public bool activeWaypoint;

        [DataMember]
        public bool isRunway;

        [DataMember]
        public bool isMissedApproach;

        [DataMember]
        public float glideAngle;

        [DataMember]
        public bool history;

        public enum ItemTypeEnum
        {
            /// <summary>
            /// Keep Waypoint first. As value 0 it is what an unset itemType holds, and it is the
            /// only member isVirtual treats as virtual.
            /// </summary>
            Waypoint,
            StraightPathTo,
            TurnTo,
            InitialPoint,
            PathBreak,
            // The server's kinds of fix a radial may cross (a pilot-defined point, a beacon, a
            // coordinate); the displays draw none of them.
            USER,
            BEACON,
            COORDINATE
        }
    }

    /// <summary>
    /// A plain serialized record: a position, a track, an integer nm and a float array. Nothing
    /// here checks the array's length or contents.
    /// </summary>
    [DataContract]
    public class VerticalProfile
    {
        [DataMember]
        public double lat;

        [DataMember]
        public double lon;

        [DataMember]
        public double track;

        [DataMember]
        public int nm;

        [DataMember]
        public float[] data;
    }

    [DataContract]
    public class MapItem
    {
        /// <summary>
        /// mapItemColor falls back to Auto when omitted. None and Auto are the zero values of their
        /// enums, so an unset type or color reads as them.
        /// </summary>
        public MapItem(MapItem.MapItemType type, string label, double lat, double lon, MapItem.MapItemColorEnum mapItemColor = MapItem.MapItemColorEnum.Auto)
        {
            this.type = type;
            this.label = label;
            this.lat = lat;
            this.lon = lon;
            this.mapItemColor = mapItemColor;
        }

        [DataMember]
        public MapItem.MapItemType type;

        [DataMember]
        public double lat;

        [DataMember]
        public double lon;

        [DataMember]
        public MapItem.MapItemColorEnum mapItemColor;

        [DataMember]
        public string label;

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

        public enum MapItemColorEnum
        {
            Auto,
            Cyan,
            White,
            Magenta,
            Green
        }
    }

    /// <summary>
    /// A plain record of integer alt, heading and speed, with no range checks; isCruise is a
    /// separate flag.
    /// </summary>
    [DataContract]
    public class WindEntry
    {
        [DataMember]
        public int alt;

        [DataMember]
        public int heading;

        [DataMember]
        public int speed;

        [DataMember]
        public bool isCruise;
    }

    [DataContract]
    public class AudioData
    {
        /// <summary>
        /// Only the name and the three flags are set here. fadeRate stays 0, and every byte array
        /// stays null until assigned.
        /// </summary>
        public AudioData(string name, bool continuous, bool autoVolume, bool defaultOn)
        {
            this.name = name;
            this.continuous = continuous;
            this.autoVolume = autoVolume;
            this.defaultOn = defaultOn;
        }

        /// <summary>The play styles as the audio settings list shows them (AudioCue.AudioStyle).</summary>
        public const string STYLE_CONTINUOUS = "Continuous", STYLE_PLAY_ONCE = "Play once";

        [DataMember]
        public string name;

        [DataMember]
        public bool continuous;

        [DataMember]
        public bool autoVolume;

        [DataMember]
        public bool defaultOn;

        /// <summary>
        /// None of the byte arrays is a DataMember, so they never travel in the serialized form and
        /// have to be filled separately on each side.
        /// </summary>
        public byte[] SampleData;

        public byte[] PreviewData;

        public byte[] CacheData;

        /// <summary>The clip's start, loop and stop parts, fetched apart through getAudioContent (006).</summary>
        public byte[] StartData, LoopData, StopData;

        /// <summary>Gain steps per frame of a fade, in hundredths (006).</summary>
        [DataMember]
        public int fadeRate;
    }

    [DataContract]
    public class HoldingOp
    {
        [DataMember]
        public bool isTurn;

        [DataMember]
        public double lat;

        [DataMember]
        public double lon;

        [DataMember]
        public double centerLat;

        [DataMember]
        public double centerLon;

        [DataMember]
        public double trueTrack;

        [DataMember]
        public double radius;

        [DataMember]
        public bool rightTurn;

        [DataMember]
        public bool exit;

        /// <summary>
        /// Equality ignores centerLat, centerLon and exit, as in 006's HoldingOp, so two ops
        /// differing only there compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The as cast returns null for a null argument or any other type, so both fail the
            // first test. Doubles are compared with ==, so values that differ only in the last bit
            // are unequal, and an op holding NaN never equals even itself.
            HoldingOp op = obj as HoldingOp;
            return (op != null) && (this.isTurn == op.isTurn && this.lat == op.lat && this.lon == op.lon &&
                this.trueTrack == op.trueTrack && this.radius == op.radius && this.rightTurn == op.rightTurn);
        }

        public override int GetHashCode()
        {
            // lat, lon and trueTrack are all compared by Equals, so equal ops share a hash. XOR
            // gives the same hash when lat and lon are swapped, which only adds collisions. The
            // fields are public and mutable, so an op changed while it is a dictionary key or set
            // member can no longer be found.
            return this.lat.GetHashCode() ^ this.lon.GetHashCode() ^ this.trueTrack.GetHashCode();
        }
    }

    /// <summary>
    /// A plain serialized record. clockSync is a non-nullable DateTime, so an unset one holds
    /// DateTime.MinValue.
    /// </summary>
    [DataContract]
    public class BeaconDescriptor
    {
        [DataMember]
        public int channel;

        [DataMember]
        public RadioIDEnum radio;

        [DataMember]
        public string ident;

        [DataMember]
        public int volume;

        [DataMember]
        public int reception;

        [DataMember]
        public bool enabled;

        [DataMember]
        public DateTime clockSync;

        [DataMember]
        public FilterTypeEnum filterType;
    }

    /// <summary>
    /// Intercom and audio panel state with value equality over all fifteen properties. Each
    /// property just wraps its private field, with no checks or side effects.
    /// </summary>
    [DataContract]
    public class IntercomStateDescriptor : IEquatable<IntercomStateDescriptor>
    {
        [DataMember]
        public int channel
        {
            get
            {
                return this._channel;
            }
            set
            {
                this._channel = value;
            }
        }

        [DataMember]
        public bool boom
        {
            get
            {
                return this._boom;
            }
            set
            {
                this._boom = value;
            }
        }

        [DataMember]
        public bool mask
        {
            get
            {
                return this._mask;
            }
            set
            {
                this._mask = value;
            }
        }

        [DataMember]
        public bool handMic
        {
            get
            {
                return this._handMic;
            }
            set
            {
                this._handMic = value;
            }
        }

        /// <summary>
        /// The serialized names are rt and ic rather than the property names. Renaming these
        /// properties leaves the serialized form unchanged, but changing Name stops data written
        /// under the old name from binding.
        /// </summary>
        [DataMember(Name = "rt")]
        public bool RadioTalk
        {
            get
            {
                return this._radioTalk;
            }
            set
            {
                this._radioTalk = value;
            }
        }

        [DataMember(Name = "ic")]
        public bool IntercomOn
        {
            get
            {
                return this._intercomOn;
            }
            set
            {
                this._intercomOn = value;
            }
        }

        private int _channel;

        private bool _boom;

        private bool _mask;

        private bool _handMic;

        private bool _radioTalk;

        private bool _intercomOn;

        private int _vhf1Vol;

        private int _vhf2Vol;

        private int _spkrVol;

        private int _intVol;

        private bool _vhf1Enabled;

        private bool _vhf2Enabled;

        private bool _spkrEnabled;

        private bool _intEnabled;

        private RadioIDEnum? _transmit;

        public bool Equals(IntercomStateDescriptor other)
        {
            // ReferenceEquals tests for null without going through the overloaded == operator.
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            // transmit is nullable: null equals null and differs from every radio value.
            return this.channel == other.channel
                && this.boom == other.boom
                && this.mask == other.mask
                && this.handMic == other.handMic
                && this.RadioTalk == other.RadioTalk
                && this.IntercomOn == other.IntercomOn
                && this.vhf1Vol == other.vhf1Vol
                && this.vhf2Vol == other.vhf2Vol
                && this.spkrVol == other.spkrVol
                && this.intVol == other.intVol
                && this.vhf1Enabled == other.vhf1Enabled
                && this.vhf2Enabled == other.vhf2Enabled
                && this.spkrEnabled == other.spkrEnabled
                && this.intEnabled == other.intEnabled
                && this.transmit == other.transmit;
        }

        public override bool Equals(object obj)
        {
            // The as cast yields null for any other type, and the typed Equals turns that null
            // into false.
            return this.Equals(obj as IntercomStateDescriptor);
        }

        public override int GetHashCode()
        {
            // channel, vhf1Vol and transmit are all compared by Equals, so equal states hash
            // alike, and a null transmit hashes as 0. Every property is settable, so a state
            // changed while used as a key is lost to lookup.
            return this.channel.GetHashCode() ^ this.vhf1Vol.GetHashCode() ^ this.transmit.GetHashCode();
        }

        [DataMember]
        public int vhf1Vol
        {
            get
            {
                return this._vhf1Vol;
            }
            set
            {
                this._vhf1Vol = value;
            }
        }

        [DataMember]
        public int vhf2Vol
        {
            get
            {
                return this._vhf2Vol;
            }
            set
            {
                this._vhf2Vol = value;
            }
        }

        [DataMember]
        public int spkrVol
        {
            get
            {
                return this._spkrVol;
            }
            set
            {
                this._spkrVol = value;
            }
        }

        [DataMember]
        public int intVol
        {
            get
            {
                return this._intVol;
            }
            set
            {
                this._intVol = value;
            }
        }

        [DataMember]
        public bool vhf1Enabled
        {
            get
            {
                return this._vhf1Enabled;
            }
            set
            {
                this._vhf1Enabled = value;
            }
        }

        [DataMember]
        public bool vhf2Enabled
        {
            get
            {
                return this._vhf2Enabled;
            }
            set
            {
                this._vhf2Enabled = value;
            }
        }

        [DataMember]
        public bool spkrEnabled
        {
            get
            {
                return this._spkrEnabled;
            }
            set
            {
                this._spkrEnabled = value;
            }
        }

        [DataMember]
        public bool intEnabled
        {
            get
            {
                return this._intEnabled;
            }
            set
            {
                this._intEnabled = value;
            }
        }

        [DataMember]
        public RadioIDEnum? transmit
        {
            get
            {
                return this._transmit;
            }
            set
            {
                this._transmit = value;
            }
        }

        public static bool operator ==(IntercomStateDescriptor left, IntercomStateDescriptor right)
        {
            // object.Equals returns true for two nulls or the same reference and false when only
            // one side is null. Otherwise it calls the Equals override, so this operator never
            // calls itself.
            return object.Equals(left, right);
        }

        public static bool operator !=(IntercomStateDescriptor left, IntercomStateDescriptor right)
        {
            return !(left == right);
        }
    }

    /// <summary>
    /// A struct, so each copy is independent. default(TCASAircraft) has every number 0, noBearing
    /// false and callSign null.
    /// </summary>
    [DataContract]
    public struct TCASAircraft
    {
        public TCASAircraft(float lat, float lon, float alt, float vs, float trueHeading, short groundSpeed, float distance, bool noBearing = false, string callSign = null)
        {
            this.lat = lat;
            this.lon = lon;
            this.alt = alt;
            this.vs = vs;
            this.trueHeading = trueHeading;
            this.groundSpeed = groundSpeed;
            this.distance = distance;
            this.noBearing = noBearing;
            this.callSign = callSign;
        }

        [DataMember]
        public float lat;

        [DataMember]
        public float lon;

        [DataMember]
        public float alt;

        [DataMember]
        public float vs;

        [DataMember]
        public float trueHeading;

        [DataMember]
        public short groundSpeed;

        [DataMember]
        public float distance;

        [DataMember]
        public bool noBearing;

        /// <summary>
        /// Not a DataMember, so the call sign is not serialized with the aircraft.
        /// </summary>
        public string callSign;
    }

    [DataContract]
    public class TCASData
    {
        /// <summary>
        /// Stores the four array references as given, without copying them, and does not check them
        /// for null.
        /// </summary>
        public TCASData(TCASRAEnum ra, TCASAircraft[] normal, TCASAircraft[] attention, TCASAircraft[] amber, TCASAircraft[] red, bool taOnly, bool off, bool fail, bool test)
        {
            this.ra = ra;
            this.normal = normal;
            this.attention = attention;
            this.amber = amber;
            this.red = red;
            this.TAOnly = taOnly;
            this.off = off;
            this.fail = fail;
            this.test = test;
        }

        [DataMember]
        public TCASRAEnum ra;

        [DataMember]
        public TCASAircraft[] normal;

        [DataMember]
        public TCASAircraft[] attention;

        [DataMember]
        public TCASAircraft[] amber;

        [DataMember]
        public TCASAircraft[] red;

        [DataMember]
        public bool TAOnly;

        [DataMember]
        public bool off;

        [DataMember]
        public bool fail;

        [DataMember]
        public bool test;

        /// <summary>
        /// normalCount and attentionCount are not serialized, and the constructor does not set
        /// them, so they stay null until assigned.
        /// </summary>
        public int? normalCount;

        public int? attentionCount;
    }

    [DataContract]
    public struct CameraPOV
    {
        /// <summary>
        /// Every offset defaults to 0f, so any omitted offset matches the struct's default value.
        /// </summary>
        public CameraPOV(float offsetX = 0f, float offsetY = 0f, float offsetZ = 0f, float offsetPitch = 0f, float offsetBank = 0f, float offsetHeading = 0f)
        {
            this.offsetX = offsetX;
            this.offsetY = offsetY;
            this.offsetZ = offsetZ;
            this.offsetPitch = offsetPitch;
            this.offsetBank = offsetBank;
            this.offsetHeading = offsetHeading;
        }

        [DataMember]
        public float offsetX;

        [DataMember]
        public float offsetY;

        [DataMember]
        public float offsetZ;

        [DataMember]
        public float offsetPitch;

        [DataMember]
        public float offsetBank;

        [DataMember]
        public float offsetHeading;
    }
}
