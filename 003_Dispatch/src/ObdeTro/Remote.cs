/*
 * Defines the serializable types that carry route legs, EFIS settings, approach anchors, runtime
 * snapshots, route and fix data, cloud reports and indicator descriptors. Members join the
 * serialized form only when marked DataMember, so unmarked fields stay local. ProtocolData holds
 * the release numbers in static fields. At type initialization it derives the beta flag and a
 * Version record from them; it also builds the release string and answers minimum-version checks.
 * VersionService exposes those values through Dispatch.IRuntimeInfo, and RemoteData wraps its base
 * class's named value dictionaries with single-value getters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace ObdeTro
{
    /// <summary>
    /// One serializable route leg. The constructor takes its arguments in a different order from
    /// the fields: interceptBear is stored in navbear, and turnAnticipation, flyOver and holdingOp
    /// come last.
    /// </summary>
    [DataContract]
    internal class LNAVLeg
    {
        [DataMember]
        public string trackCode;
        [DataMember]
        public double prevLat;
        [DataMember]
        public double prevLon;
        [DataMember]
        public double lat;
        [DataMember]
        public double lon;
        [DataMember]
        public float course;
        /// <summary>
        /// Null when the leg has no turn-anticipation value. Equals compares it with lifted
        /// nullable equality, so two nulls match.
        /// </summary>
        [DataMember]
        public float? turnAnticipation;
        [DataMember]
        public bool flyOver;
        [DataMember]
        public float navdist;
        [DataMember]
        public float navbear;
        [DataMember]
        public float distance;
        [DataMember]
        public int alt;
        [DataMember]
        public string turnDirection;
        [DataMember]
        public double navLat;
        [DataMember]
        public double navLon;
        [DataMember]
        public BeldaLor.HoldingOp holdingOp;
        public override bool Equals(object obj)
        {
            // Equality compares the stored geometry and turn fields of the two legs; trackCode is
            // left out, as in 006's LNAVLeg.
            var other = obj as LNAVLeg;
            return other != null && prevLat == other.prevLat && prevLon == other.prevLon
                && lat == other.lat && lon == other.lon && course == other.course && turnAnticipation == other.turnAnticipation
                && flyOver == other.flyOver && navdist == other.navdist && navbear == other.navbear && distance == other.distance
                && alt == other.alt && turnDirection == other.turnDirection && navLat == other.navLat && navLon == other.navLon
                && Equals(holdingOp, other.holdingOp);
        }
        public LNAVLeg(string trackCode, double prevLat, double prevLon, double lat, double lon, float course, float navdist, float interceptBear, float distance, int alt, string turnDirection, double navLat, double navLon, float? turnAnticipation, bool flyOver, BeldaLor.HoldingOp holdingOp)
        {
            this.trackCode = trackCode;
            this.prevLat = prevLat;
            this.prevLon = prevLon;
            this.lat = lat;
            this.lon = lon;
            this.course = course;
            this.navdist = navdist;
            this.navbear = interceptBear;
            this.distance = distance;
            this.alt = alt;
            this.turnDirection = turnDirection;
            this.navLat = navLat;
            this.navLon = navLon;
            this.turnAnticipation = turnAnticipation;
            this.holdingOp = holdingOp;
            this.flyOver = flyOver;
        }
    }

    /// <summary>
    /// Settings for one EFIS side, carried by RemoteData as an array. Initializers start it in MAP
    /// mode with zoom 40, traffic on and QNH 1013. Its seven map options start false, and its two
    /// selectors start at OFF, the first enum value.
    /// </summary>
    [DataContract]
    internal class EFIS
    {
        [DataMember]
        public bool FPV;
        [DataMember]
        public bool meters;
        [DataMember]
        public bool centerMode;
        [DataMember]
        public bool verticalTrack;
        [DataMember]
        public bool minimumsIsRadio;
        [DataMember]
        public int minimumsBaro;
        [DataMember]
        public int minimumRadio;
        [DataMember]
        public bool qnhStd;
        [DataMember]
        public bool qnhInches;
        [DataMember]
        public bool showQNH;
        [DataMember]
        public int update;

        public enum EfisModeEnum { APP, VOR, MAP, PLN };
        public enum EfisSelectorEnum { OFF, VOR, ADF };

        [DataMember]
        public EfisModeEnum mode = EfisModeEnum.MAP;
        [DataMember]
        public bool[] mapOptions = new bool[7];
        [DataMember]
        public int zoom = 40;
        [DataMember]
        public bool traffic = true;
        [DataMember]
        public float qnh = 1013;
        [DataMember]
        public EfisSelectorEnum[] efisSelectors = new EfisSelectorEnum[2];

        /// <summary>
        /// Derived view of qnh: the getter multiplies by 0.02953 and the setter divides. So 1013
        /// reads as about 29.91, and writing 29.92 stores about 1013.2.
        /// </summary>
        [DataMember]
        public float qnhInch
        {
            get {
                return qnh * 0.02953f;
            }
            set {
                qnh = value / 0.02953f;
            }
        }

        /// <summary>
        /// Reads and writes qnh directly, so qnh, qnhInch and qnhMillibar are three serialized
        /// views of one stored number.
        /// </summary>
        [DataMember]
        public float qnhMillibar
        {
            get {
                return qnh;
            }
            set {
                qnh = value;
            }
        }

        /// <summary>
        /// Shifts the altitude by 27 per unit of QNH difference. For example, 5000 with trueQnh
        /// 1023 and setQnh 1013 gives 5000 - 27621 + 27351 = 4730.
        /// </summary>
        public double indicatedToPressureAlt(double indicatedAlt, double trueQnh, double setQnh)
        {
            return indicatedAlt - trueQnh * 27 + setQnh * 27;
        }

        /// <summary>
        /// Same formula as indicatedToPressureAlt, applied to a true altitude instead of an
        /// indicated one.
        /// </summary>
        public double indicatedAlt(double trueAlt, double trueQnh, double setQnh)
        {
            return trueAlt - trueQnh * 27 + setQnh * 27;
        }

        /// <summary>
        /// Standard takes priority over inches: when qnhStd is set, the fixed value is returned
        /// whatever the unit.
        /// </summary>
        public double effectiveQNHMillibar()
        {
            if (qnhInches && !qnhStd)
            {
                // qnhInch divided back by the same factor gives qnh up to float rounding, so both
                // non-standard branches return the stored setting.
                return qnhInch / 0.02953f;
            }
            else if (!qnhStd) {
                return qnh;
            } else
            {
                return 1013;
            }
        }
    }

    /// <summary>
    /// Approach anchor point, course, altitude and path angle. runwayID and approachName lack
    /// DataMember, so they are kept locally but left out of the serialized form.
    /// </summary>
    [DataContract]
    internal class IANData
    {
        public string runwayID;
        public string approachName;
        [DataMember]
        public double anchorLat;
        [DataMember]
        public double anchorLon;
        [DataMember]
        public double alt;
        [DataMember]
        public double trueCourse;
        [DataMember]
        public double gpa;
        [DataMember]
        public bool inhibitGlideslope;
        public IANData(double lat, double lon, double gpa, double trueCourse, double runwayAlt, string runwayID, string approachName, bool inhibitGlideslope)
        {
            this.anchorLat = lat;
            this.anchorLon = lon;
            this.gpa = gpa;
            this.trueCourse = trueCourse;
            this.runwayID = runwayID;
            this.approachName = approachName;
            this.alt = runwayAlt;
            this.inhibitGlideslope = inhibitGlideslope;
        }
    }

    /// <summary>
    /// Answers Dispatch.IRuntimeInfo by reading ProtocolData's static name, beta flag and release
    /// string on each access.
    /// </summary>
    class VersionService : Dispatch.IRuntimeInfo
    {
        public String ProductName { get { return ProtocolData.productName; } }
        public bool IsBeta { get { return ProtocolData.beta; } }
        public String Version { get { return ProtocolData.release; } }
    }

    /// <summary>
    /// Static initializers run in textual order, so beta is computed from build (0, giving false)
    /// before version copies the numbers. Changing build or the release fields later alters neither
    /// beta nor version, though release reads the fields on every call.
    /// </summary>
    static class ProtocolData
    {
        public static string _productName = "Zenrevio";
        public static string _fullProductName = "Zenrevio Professional Software Suite";
        public static int displayVersion = 21;
        public static int mcpVersion = 15;
        public static int cduVersion = 11;
        public static int panelVersion = 2;
        public static int majorRelease = 2;
        public static int minorRelease = 14;
        public static int build = 0;
        public static bool beta = build > 0;
        public static bool clientLogging = false;
        public static Dispatch.Version version = new Dispatch.Version()
        {
            major = majorRelease,
            minor = minorRelease,
            build = build,
            beta = beta
        };

        /// <summary>
        /// Runs after the field initializers, so it passes the final beta value to the session
        /// manager as its active flag.
        /// </summary>
        static ProtocolData()
        {
            Dispatch.SessionManager.Instance.IsActive = beta;
        }

        public static String fullProductName
        {
            get { return _fullProductName; }
        }

        public static String release
        {
            get {
                // With major 2 and minor 14 this yields 2.14. When build is above zero or beta is
                // set, a fixed marker text, a dot and the build number are appended.
                string rel = majorRelease + "." + minorRelease;
                if (ProtocolData.build > 0 || ProtocolData.beta)
                {
                    rel +=  "$(ApplicationBeta)." + ProtocolData.build;
                }
                return rel;
            }
        }

        public static String productName
        {
            get { return _productName; }
        }

        /// <summary>
        /// Checks that the current release is at least v, one dot part at a time: the first part
        /// that differs decides, compared as numbers. v longer than the release string fails at
        /// once.
        /// </summary>
        public static bool hasMinVersion(String v)
        {
            // Example with release 2.14 and v = 2.9: the length check passes, and both split into
            // two parts. Part 2 matches, then 14 and 9 differ, and the result is true because 14 >
            // 9. An identical v runs through the loop and returns true.
            var actVer = release;
            if (v.Length > actVer.Length)
            {
                return false;
            }
            var actVerParts = actVer.Split('.');
            var verParts = v.Split('.');
            // A v with fewer dot parts than the release is rejected unless it contains beta.
            if (verParts.Length < actVerParts.Length && !v.Contains("beta"))
            {
                return false;
            }
            for (int i = 0; i < actVerParts.Length; i ++)
            {
                if (verParts[i] != actVerParts[i])
                {
                    int actual, minimum;
                    // Only the first differing pair is parsed; a part that is not an integer makes
                    // the whole check false.
                    return int.TryParse(actVerParts[i], out actual) && int.TryParse(verParts[i], out minimum) && actual > minimum;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Snapshot combining per-display status, nav modes and EFIS settings with the base class's
    /// named value dictionaries. The constructor fills every member except tcasData.
    /// </summary>
    [DataContract]
    class RemoteData : BeldaLor.RemoteData
    {
        [DataMember]
        private NavModeEnum[] navModes;
        [DataMember]
        private int[] displayStatus;
        [DataMember]
        private EFIS[] efis;
        [DataMember]
        public BeldaLor.TCASData tcasData;

        public RemoteData(int[] displayStatus, Dictionary<string, double[]> doubleData, Dictionary<string, bool[]> boolData, Dictionary<string, string[]> stringData, NavModeEnum[] navModes, EFIS[] efis, Dictionary<BeldaLor.Zentenor429.DataLabelsEnum, BeldaLor.Zentenor429.DataStruct[]> zentenor429Data)
        {
            this.displayStatus = displayStatus;
            this.doubleData = doubleData;
            this.boolData = boolData;
            this.stringData = stringData;
            this.navModes = navModes;
            this.efis = efis;
            this.zentenor429Data = zentenor429Data;
        }

        /// <summary>
        /// This getter and the two below return the stored arrays themselves, so changes made
        /// through them show in this object.
        /// </summary>
        public NavModeEnum[] getNavModes()
        {
            return this.navModes;
        }

        public int[] getDisplaystatus()
        {
            return displayStatus;
        }

        public EFIS[] getEfis()
        {
            return this.efis;
        }

        /// <summary>
        /// Each name maps to an array, and only its first element is read. A missing name gives
        /// null here, where getDoubleOrZero gives 0.0.
        /// </summary>
        public double? getDouble(string name)
        {
            if (doubleData.ContainsKey(name) == false)
            {
                return null;
            }
            else
            {
                return doubleData[name][0];
            }
        }

        public double getDoubleOrZero(string name)
        {
            if (doubleData.ContainsKey(name) == false)
            {
                return 0.0;
            }
            else
            {
                return doubleData[name][0];
            }
        }

        public bool getBool(string name)
        {
            // No key check here: an unknown name makes the dictionary indexer throw
            // KeyNotFoundException, and getString below does the same.
            return boolData[name][0];
        }

        public string getString(string name)
        {
            return stringData[name][0];
        }
    }

    /// <summary>
    /// A named fix with its item type and position, plus optional reference data. abeam is a
    /// nullable value, so it is null when no abeam bearing is set.
    /// </summary>
    [DataContract]
    class CDUFixData
    {
        [DataMember]
        public string name;
        [DataMember]
        public BeldaLor.MapItem.MapItemType itemType;
        [DataMember]
        public double lat;
        [DataMember]
        public double lon;
        [DataMember]
        public CDUFixBearing? abeam;
        [DataMember]
        public CDUFixBearing[] bearings;
        [DataMember]
        public double[] distances;
        [DataMember]
        public double[] radials;
    }

    /// <summary>
    /// Groups the runways, the active, modified and intercept routes, the active leg and fix data
    /// into one serializable message.
    /// </summary>
    [DataContract]
    class RouteData {
        [DataMember]
        public BeldaLor.MapRunway[] runways;
        [DataMember]
        public BeldaLor.RouteItem[] actRoute;
        [DataMember]
        public BeldaLor.RouteItem[] modRoute;
        [DataMember]
        public BeldaLor.RouteItem[] interceptRoute;
        [DataMember]
        public BeldaLor.RouteItem activeLeg;
        [DataMember]
        public CDUFixData[] cduFixData;
        [DataMember]
        public double[] modInterceptCourse;
    }

    /// <summary>
    /// A byte buffer described by width and height, sent with the position, true heading and
    /// pixels-per-mile scale stored alongside it.
    /// </summary>
    [DataContract]
    class PrerenderedCloudIntensity
    {
        [DataMember]
        public Byte[] data;
        [DataMember]
        public ushort sync;
        [DataMember]
        public int width;
        [DataMember]
        public int height;
        [DataMember]
        public double trueHeading;
        [DataMember]
        public float pixelsPerMile;
        [DataMember]
        public double lat;
        [DataMember]
        public double lon;

    }

    /// <summary>
    /// Pairs a position with its prerendered intensity image and the list of individual clouds.
    /// </summary>
    [DataContract]
    class CloudReport
    {
        [DataMember]
        public double lat;
        [DataMember]
        public double lon;
        [DataMember]
        public PrerenderedCloudIntensity prerenderedCloudIntensity;
        [DataMember]
        public Cloud[] clouds;
    }

    /// <summary>
    /// Names and labels one indicator, tying it to a GlobalEntityEnum id and a display color.
    /// </summary>
    [DataContract]
    class IndicatorDescriptor
    {
        [DataMember]
        public string name;
        [DataMember]
        public string label;
        [DataMember]
        public string domain;
        [DataMember]
        public GlobalEntityEnum id;
        [DataMember]
        public BeldaLor.IndicatorColor color;
    }
}
