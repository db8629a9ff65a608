using System;
using System.Collections.Generic;
using System.Linq;
using BeldaLor;

namespace CyvoTor
{
    /// <summary>
    /// A saved aircraft position (reposition bookmark), found again by its name.
    /// </summary>
    public class Position
    {
        public string name;
        public double lat;
        public double lon;
        public double altitude;
        public double heading;
        public double pitch;
        public double bank;
        public double speed;
        public bool onGround;
        public bool persistant;
        public bool valid;
        public string[] splitName;

        private static readonly List<Position> positions = new List<Position>();

        public static Position byName(string name)
        {
            lock (positions)
                return positions.FirstOrDefault(p => p.name == name);
        }

        public void register()
        {
            lock (positions)
                if (!positions.Contains(this))
                    positions.Add(this);
        }

        public void unregister()
        {
            lock (positions)
                positions.Remove(this);
        }

        private const string positionsFile = "positions.xml";
        private const int slotCount = 5;
        /// <summary>The quick slots 1 to 5; a slot is invalid until a position is stored in it.</summary>
        private static readonly Position[] slots = Enumerable.Range(0, slotCount + 1).Select(i => new Position()).ToArray();

        public Position()
        {
        }

        public Position(double lat, double lon, double altitude, double pitch, double bank, double speed, double heading, double verticalSpeed, bool onGround)
        {
            this.lat = lat;
            this.lon = lon;
            this.altitude = altitude;
            this.pitch = pitch;
            this.bank = bank;
            this.speed = speed;
            this.heading = heading;
            this.onGround = onGround;
            this.valid = true;
        }

        static Position()
        {
            if (!System.IO.File.Exists(positionsFile))
                return;
            foreach (var element in System.Xml.Linq.XDocument.Load(positionsFile).Root.Elements("position"))
            {
                var position = fromXml(element);
                position.persistant = true;
                position.register();
            }
        }

        public string shortName
        {
            get { return name; }
        }

        /// <summary>Where the aircraft is now, unnamed.</summary>
        public static Position current
        {
            get
            {
                BaseAircraft aircraft = BaseAircraft.instance;
                return new Position(aircraft.latitude, aircraft.longitude, aircraft.altitude, aircraft.pitch, aircraft.bank, aircraft.airspeed, aircraft.heading, aircraft.verticalSpeed, aircraft.onGround);
            }
        }

        /// <summary>Changes whenever a bookmark or a quick slot changes.</summary>
        public static int hash
        {
            get
            {
                lock (positions)
                    return string.Join("|", positions.Select(p => p.name).Concat(slots.Select(s => s.valid + s.name))).GetHashCode();
            }
        }

        /// <summary>The position in quick slot 1 to 5 (an invalid one while the slot is empty).</summary>
        public static Position getNonPersistant(int slot)
        {
            lock (positions)
                return slot >= 1 && slot <= slotCount ? slots[slot] : null;
        }

        /// <summary>Stores this position in a quick slot.</summary>
        public void toSlot(int slot)
        {
            if (slot < 1 || slot > slotCount)
                return;
            lock (positions)
                slots[slot] = this;
        }

        /// <summary>Moves the aircraft here.</summary>
        public void activate()
        {
            BaseAircraft.instance.reposition(this);
        }

        /// <summary>The names of the saved bookmarks.</summary>
        public static IEnumerable<string> presets()
        {
            lock (positions)
                return positions.Select(p => p.name).ToArray();
        }

        /// <summary>Forgets every bookmark.</summary>
        public static void clear()
        {
            lock (positions)
                positions.Clear();
        }

        /// <summary>Writes the saved bookmarks to positions.xml.</summary>
        public static void save()
        {
            lock (positions)
                new System.Xml.Linq.XDocument(new System.Xml.Linq.XElement("positions", positions.Where(p => p.persistant).Select(p => p.getPositionXml()))).Save(positionsFile);
        }

        public static string htmlSelector()
        {
            var select = new System.Xml.Linq.XElement("select", new System.Xml.Linq.XAttribute("class", "btn"), new System.Xml.Linq.XAttribute("name", "bookmark"), new System.Xml.Linq.XAttribute("id", "bookmark"));
            foreach (string name in presets())
                select.Add(new System.Xml.Linq.XElement("option", name));
            return select.ToString();
        }

        public System.Xml.Linq.XElement getPositionXml()
        {
            return new System.Xml.Linq.XElement("position",
                new System.Xml.Linq.XAttribute("name", name ?? ""),
                new System.Xml.Linq.XElement("lat", lat),
                new System.Xml.Linq.XElement("lon", lon),
                new System.Xml.Linq.XElement("altitude", altitude),
                new System.Xml.Linq.XElement("heading", heading),
                new System.Xml.Linq.XElement("pitch", pitch),
                new System.Xml.Linq.XElement("bank", bank),
                new System.Xml.Linq.XElement("speed", speed),
                new System.Xml.Linq.XElement("onGround", onGround));
        }

        private static Position fromXml(System.Xml.Linq.XElement element)
        {
            return new Position((double)element.Element("lat"), (double)element.Element("lon"), (double)element.Element("altitude"),
                (double)element.Element("pitch"), (double)element.Element("bank"), (double)element.Element("speed"),
                (double)element.Element("heading"), 0, (bool)element.Element("onGround"))
            {
                name = (string)element.Attribute("name")
            };
        }
    }

    /// <summary>
    /// An airport of the navigation database with its runways.
    /// </summary>
    public class Airport
    {
        public string icao;
        public string name;
        public double lat;
        public double lon;
        public int alt;
        public List<Runway> runways = new List<Runway>();
        /// <summary>The length of its longest runway (0 where unknown).</summary>
        public float longestRunway => runways.Count == 0 ? 0 : runways.Max(r => r.length);
        /// <summary>The places the aircraft can be put at this airport.</summary>
        public List<StartPosition> startPositions = new List<StartPosition>();

        private static readonly Dictionary<string, Airport> airports = new Dictionary<string, Airport>();

        /// <summary>Makes the airport known under its ICAO code (the navigation database adds each it reads).</summary>
        public void register()
        {
            lock (airports)
                airports[icao] = this;
        }

        /// <summary>The airports within range degrees of latitude and longitude of the place, the nearest first.</summary>
        public static List<Airport> closest(double lat, double lon, double range)
        {
            lock (airports)
                return airports.Values.Where(a => Math.Abs(a.lat - lat) <= range && Math.Abs(a.lon - lon) <= range)
                    .OrderBy(a => util.distance(lat, lon, a.lat, a.lon)).ToList();
        }

        /// <summary>The airport of the ICAO code, or null.</summary>
        public static Airport getByIcao(string icao)
        {
            Airport airport;
            lock (airports)
                airports.TryGetValue(icao ?? "", out airport);
            return airport;
        }

        /// <summary>Every known airport.</summary>
        public static List<Airport> getAll()
        {
            lock (airports)
                return airports.Values.ToList();
        }

        /// <summary>The given number of airports nearest to a position, nearest first.</summary>
        public static List<Airport> closest(double lat, double lon, int count)
        {
            return getAll().OrderBy(a => util.distance(lat, lon, a.lat, a.lon)).Take(count).ToList();
        }

        /// <summary>The start positions of the airport of the ICAO code (none for an unknown airport).</summary>
        public static List<StartPosition> getStartpositions(string icao)
        {
            return getByIcao(icao)?.startPositions ?? new List<StartPosition>();
        }

        public List<Runway> getRunways()
        {
            return runways;
        }

        public Runway getRunway(string id)
        {
            return runways.FirstOrDefault(r => r.id == id);
        }

        /// <summary>
        /// The airports whose ICAO code starts with the text or whose name holds it (any case):
        /// ICAO code to name.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> query(string text)
        {
            text = (text ?? "").Trim();
            lock (airports)
                return airports.Values
                    .Where(a => a.icao.StartsWith(text, StringComparison.OrdinalIgnoreCase) || (a.name ?? "").IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                    .Select(a => new KeyValuePair<string, string>(a.icao, a.name ?? ""))
                    .ToList();
        }

        public class Runway
        {
            public string id;
            public double lat;
            public double lon;
            public float course;
            public float length;
            public ILS ils;

            public System.Xml.Linq.XElement toXML()
            {
                var runway = new System.Xml.Linq.XElement("runway",
                    new System.Xml.Linq.XAttribute("id", id ?? ""),
                    new System.Xml.Linq.XElement("lat", lat),
                    new System.Xml.Linq.XElement("lon", lon),
                    new System.Xml.Linq.XElement("course", course),
                    new System.Xml.Linq.XElement("length", length));
                if (ils != null)
                    runway.Add(new System.Xml.Linq.XElement("ils", new System.Xml.Linq.XAttribute("ident", ils.ident ?? ""), ils.freq));
                return runway;
            }
        }
    }

    public class Navaid
    {
        public string ident;
        public string name;
        public string freqString;
        public string typeString;
        public double lat;
        public double lon;
        public double elevation;
        public float freq;
        public int type;
        /// <summary>How the map draws it (None: not at all).</summary>
        public MapItem.MapItemType mapItemType;
        /// <summary>A navaid of the high-altitude charts.</summary>
        public bool highOnly;
    }

    /// <summary>The localizer of a runway's instrument landing system.</summary>
    public class ILS : Navaid
    {
        /// <summary>True course of the localizer.</summary>
        public double course;

        /// <summary>The glideslope angle (degrees).</summary>
        public float gsAngle;

        public double getCourseMagnetic(double lat, double lon)
        {
            return MagDec.instance.trueToMagnetic(course, lat, lon);
        }

        /// <summary>True course of the localizer (the position is that of the caller's reference).</summary>
        public double getCourseTrue(double lat, double lon)
        {
            return course;
        }
    }

    public class Waypoint : IVolatileWaypoint
    {
        public enum wpTypeEnum
        {
            wptGeneric,
            vector
        }

        public int id;
        public string name;
        public double lat;
        public double lon;
        public int? navaidId;
        public wpTypeEnum wpType;

        public Waypoint()
        {
        }

        /// <summary>A waypoint by its name and database id (0 for one the FMS makes, e.g. the end of a vector).</summary>
        public Waypoint(string name, int id, double lat, double lon, int? navaidId, wpTypeEnum wpType)
        {
            this.id = id;
            this.name = name;
            this.lat = lat;
            this.lon = lon;
            this.navaidId = navaidId;
            this.wpType = wpType;
        }

        public string getName()
        {
            return name;
        }

        public double getLat()
        {
            return lat;
        }

        public double getLon()
        {
            return lon;
        }

        public MapItem.MapItemType getItemType()
        {
            return MapItem.MapItemType.FIX;
        }
    }

    /// <summary>
    /// A waypoint whose position can change while it is in use (e.g. a pilot-defined one).
    /// </summary>
    public interface IVolatileWaypoint
    {
        double getLat();
        double getLon();
        string getName();
        MapItem.MapItemType getItemType();
    }

    /// <summary>
    /// A pilot-defined waypoint, given by a place/bearing/distance from a reference fix.
    /// </summary>
    public class PrivateWaypoint : Waypoint
    {
        public float? dist;
        public float? rad;
        /// <summary>The database id of the fix it is given from (place/bearing/distance).</summary>
        public int? refIdent;

        public PrivateWaypoint()
        {
        }

        public PrivateWaypoint(string name)
        {
            this.name = name;
        }
    }

    public class Airway
    {
        public string name;

        /// <summary>The airway's fixes in order (the navigation database fills them).</summary>
        public List<Waypoint> waypoints = new List<Waypoint>();

        /// <summary>True when the waypoint (by ident and place) is a fix of the airway.</summary>
        public bool contains(Waypoint waypoint)
        {
            return waypoints.Any(w => w.id == waypoint.id && w.lat == waypoint.lat && w.lon == waypoint.lon);
        }
    }

    /// <summary>
    /// A terminal procedure (SID, STAR, approach) of the navigation database.
    /// </summary>
    public class TermProc
    {
        /// <summary>The procedure's id in the database, its airport and its kind (1 a STAR, as the procedure lists read it).</summary>
        public string id;
        public string icao;
        public int type;
        public string name;
        public string rwyID;
        public string rwy;
        public int elevation;
        public bool isRunway;
    }

    /// <summary>
    /// A wind: the direction it blows from (degrees) and its speed (knots).
    /// </summary>
    public class WindVector
    {
        public double heading;
        public double speed;

        public WindVector()
        {
        }

        public WindVector(int heading, int speed)
        {
            this.heading = heading;
            this.speed = speed;
        }

        /// <summary>A wind entered on the CDU as direction/speed ("270/35"), or null for other text.</summary>
        public static WindVector parse(string text)
        {
            string[] parts = (text ?? "").Split('/');
            if (parts.Length != 2 || !int.TryParse(parts[0], out int heading) || !int.TryParse(parts[1], out int speed)
                || heading < 0 || heading > 360 || speed < 0)
                return null;
            return new WindVector(heading % 360, speed);
        }

        /// <summary>The wind blended towards the other: factor 0 gives this one, 1 (and above) the other.</summary>
        public WindVector interpolate(WindVector other, double factor)
        {
            if (other == null)
                return this;
            double f = Math.Max(0.0, Math.Min(1.0, factor));
            double x = (1 - f) * speed * Math.Sin(heading * Math.PI / 180.0) + f * other.speed * Math.Sin(other.heading * Math.PI / 180.0);
            double y = (1 - f) * speed * Math.Cos(heading * Math.PI / 180.0) + f * other.speed * Math.Cos(other.heading * Math.PI / 180.0);
            return new WindVector { heading = (Math.Atan2(x, y) * 180.0 / Math.PI + 360.0) % 360.0, speed = Math.Sqrt(x * x + y * y) };
        }

        /// <summary>The wind known at one altitude (ft) taken to another: its speed in proportion to the altitude.</summary>
        public WindVector fromAltToAlt(int fromAlt, int toAlt)
        {
            if (fromAlt <= 0)
                return this;
            return new WindVector { heading = heading, speed = speed * Math.Max(0, toAlt) / fromAlt };
        }

        /// <summary>Wind component along the given course, positive on the nose.</summary>
        public double headWind(double course)
        {
            return speed * Math.Cos((heading - course) * Math.PI / 180.0);
        }

        /// <summary>Wind component across the given course, positive from the right.</summary>
        public double crossWind(double course)
        {
            return speed * Math.Sin((heading - course) * Math.PI / 180.0);
        }
    }

    /// <summary>
    /// One leg of the flight plan: the fix it flies to, its constraints and the values computed for it.
    /// </summary>
    public class Leg
    {
        public string trackCode;
        public string turnDirection;
        public string displayString;
        public string headingString;
        public string altString;
        public string specialLabel;
        public string runway;
        public string segmentKey;
        public Airway airway;
        public Waypoint waypoint;
        public Navaid navaid;
        public WindVector wind;
        public double wptLat;
        public double wptLon;
        public double _calc_Lat;
        public double _calc_Lon;
        public double centerLat;
        public double centerLon;
        public float distance;
        public double? pdbRadial;
        public double? _actGroundSpeed;
        public float magneticCourse;
        public float? fpa;
        public float? _descendPathDegree;
        public float navdist;
        public float navbear;
        public int? alt;
        public int? _actAlt;
        public int? speed;
        public int? maxVnavSpeed;
        public int? machOverride;
        public int holdSpeed;
        public AlttypeEnum altType;
        public AlttypeEnum bearingBase;
        public DateTime? ETA;
        public Weight? _fuel;
        public List<RouteItem> _history;
        public bool? _vnavClimb;
        public bool? _vnavDescend;
        public bool? _missedApproach;
        public bool _isDirectTo;
        public bool _isVirtual;
        public bool _isRunwayExt;
        public bool isDiscontinuity;
        public bool isHolding;
        public bool nextLegIsHolding;
        public bool isLanding;
        public bool isMAP;
        public bool isOffset;
        public bool isVector;
        public bool isVectors;
        public bool flyOver;
        public bool dbIsFlyOver;
        public bool fixedCourse;
        public bool fixedDistance;
        public bool fixedSpeed;
        public bool hasFixedPosition;

        /// <summary>A copy of the leg, so a plan can change it without changing the database's or another plan's leg.</summary>
        public Leg copy()
        {
            return (Leg)MemberwiseClone();
        }

        /// <summary>The hold of a hold leg (isHolding).</summary>
        public Holding holding;

        /// <summary>The fuel-flow polynomial of the leg integrated over time (util.integrate), for its burn.</summary>
        public double[] _integratedFFPoly;

        public Leg()
        {
        }

        /// <summary>A copy of the leg (its hold and lists are shared).</summary>
        public Leg(Leg leg)
        {
            foreach (System.Reflection.FieldInfo field in typeof(Leg).GetFields())
                field.SetValue(this, field.GetValue(leg));
        }

        /// <summary>A time as the CDU gives an ETA: hours, minutes and tenths of a minute (1234.5).</summary>
        public static string FormatETAStringLong(DateTime time)
        {
            return time.ToString("HHmm", System.Globalization.CultureInfo.InvariantCulture) + "." + time.Second / 6;
        }

        /// <summary>A time as hours and minutes (1234), with the zulu mark when asked (1234z).</summary>
        public static string FormatETAStringShort(DateTime time, bool zulu)
        {
            return time.ToString("HHmm", System.Globalization.CultureInfo.InvariantCulture) + (zulu ? "z" : "");
        }

        /// <summary>The leg's ETA in the long form; null without one.</summary>
        public string ETAStringLong
        {
            get { return ETA.HasValue ? FormatETAStringLong(ETA.Value) : null; }
        }

        /// <summary>The leg's ETA in the short form with the zulu mark; null without one.</summary>
        public string ETAStringShort
        {
            get { return ETA.HasValue ? FormatETAStringShort(ETA.Value, true) : null; }
        }

        /// <summary>
        /// The leg's speed/altitude as the CDU lists it (250/12000): the speed only when asked; at or above the
        /// transition altitude, when one is given, the altitude as a flight level (FL250). Without an altitude
        /// constraint the predicted altitude is given and constrained is false.
        /// </summary>
        public string vnavString(bool withSpeed, int? transitionAltitude, out bool constrained)
        {
            constrained = alt.HasValue;
            int? altitude = alt ?? _actAlt;
            string altText = altitude == null ? "-----"
                : transitionAltitude.HasValue && altitude.Value >= transitionAltitude.Value ? "FL" + (altitude.Value / 100).ToString("000")
                : altitude.Value.ToString();
            return (withSpeed && speed.HasValue ? speed.Value + "/" : "") + altText;
        }

        public static Leg discontinuity()
        {
            return new Leg { isDiscontinuity = true };
        }

        /// <summary>A leg at the aircraft's present position, the start of a route flown from here.</summary>
        public static Leg fromHere()
        {
            ZenreVio.PathTree aircraft = ZenreVio.PathTree.EditClient;
            Leg leg = fromLatLon(aircraft.latitude, aircraft.longitude);
            leg.trackCode = "IF";
            return leg;
        }

        /// <summary>A track-to-fix leg to a position.</summary>
        public static Leg fromLatLon(double lat, double lon)
        {
            return new Leg { wptLat = lat, wptLon = lon, _calc_Lat = lat, _calc_Lon = lon, trackCode = "TF", hasFixedPosition = true };
        }

        /// <summary>A track-to-fix leg to a database waypoint, reached by the airway (null for direct).</summary>
        public static Leg fromWaypoint(string airway, Waypoint waypoint)
        {
            Leg leg = fromLatLon(waypoint.lat, waypoint.lon);
            leg.waypoint = waypoint;
            leg.displayString = waypoint.name;
            return leg;
        }

        /// <summary>A hold at this leg's fix, entered on the leg's course, at the hold speed (kt).</summary>
        public Leg toHolding(int holdSpeed)
        {
            Leg leg = new Leg(this);
            leg.trackCode = "HM";
            leg.isHolding = true;
            leg.holdSpeed = holdSpeed;
            leg.holding = new Holding(_calc_Lat, _calc_Lon, magneticCourse, holdSpeed);
            leg._history = null;
            return leg;
        }
    }

    /// <summary>
    /// A failure armed to fire when its condition is met: a time, an airspeed above, or an altitude above or below.
    /// </summary>
    public class ArmedFailure
    {
        public delegate void ArmedFailureEvent(ArmedFailure armedFailure);

        public static event ArmedFailureEvent onAdd;
        public static event ArmedFailureEvent onChange;
        public static event ArmedFailureEvent onRemove;

        private static readonly List<ArmedFailure> armed = new List<ArmedFailure>();
        private static int nextId;

        /// <summary>Told whenever a failure is armed or removed, so the open web pages refresh.</summary>
        public static IWebCallback webCallback;

        public int id;
        public List<Failure> failures;
        public DateTime time = DateTime.MinValue;
        public int? ias;
        public int? alt;
        public int? altb;

        public ArmedFailure()
        {
        }

        /// <summary>
        /// An instructions file's directive: the failures it names are armed at once, with the
        /// /edit/armedFailure request's names as attributes ("failures", ids joined by commas;
        /// "ias", "alt", "altb" and "seconds").
        /// </summary>
        public ArmedFailure(System.Xml.Linq.XElement directive)
        {
            var parameters = new Dictionary<string, string>();
            foreach (var attribute in directive.Attributes())
                parameters[attribute.Name.LocalName] = attribute.Value;
            string value;
            var ids = parameters.TryGetValue("failures", out value) ? value.Split(',').Select(i => i.Trim()).ToList() : new List<string>();
            failures = Failure.getFailures().Where(f => ids.Contains(f.id)).ToList();
            ias = number(parameters, "ias");
            alt = number(parameters, "alt");
            altb = number(parameters, "altb");
            int? seconds = number(parameters, "seconds");
            if (seconds.HasValue)
                time = DateTime.Now.AddSeconds(seconds.Value);
            register();
        }

        public static ArmedFailure[] allArmedFailures()
        {
            lock (armed)
                return armed.ToArray();
        }

        public void register()
        {
            lock (armed)
            {
                id = ++nextId;
                armed.Add(this);
            }
            onAdd?.Invoke(this);
            webCallback?.webCallback();
        }

        /// <summary>
        /// The /edit/armedFailure request: "remove" takes the armed failure of that id off the list;
        /// "failures" (ids joined by commas) arms them with the conditions given in "ias", "alt"
        /// (above), "altb" (below) and "seconds" (from now). It answers with every armed failure.
        /// </summary>
        public static System.Xml.Linq.XElement xmlHandler(Dictionary<string, string> parameters, out bool success)
        {
            success = true;
            string value;
            if (parameters.TryGetValue("remove", out value))
            {
                int id;
                ArmedFailure armedFailure = int.TryParse(value, out id) ? allArmedFailures().FirstOrDefault(a => a.id == id) : null;
                if (armedFailure == null)
                    success = false;
                else
                    armedFailure.remove();
            }
            if (parameters.TryGetValue("failures", out value))
            {
                var ids = value.Split(',').Select(i => i.Trim()).ToList();
                var armedFailure = new ArmedFailure { failures = Failure.getFailures().Where(f => ids.Contains(f.id)).ToList() };
                armedFailure.ias = number(parameters, "ias");
                armedFailure.alt = number(parameters, "alt");
                armedFailure.altb = number(parameters, "altb");
                int? seconds = number(parameters, "seconds");
                if (seconds.HasValue)
                    armedFailure.time = DateTime.Now.AddSeconds(seconds.Value);
                if (armedFailure.failures.Count == 0)
                    success = false;
                else
                    armedFailure.register();
            }
            return new System.Xml.Linq.XElement("armedFailures", allArmedFailures().Select(a => new System.Xml.Linq.XElement("armedFailure",
                new System.Xml.Linq.XAttribute("id", a.id),
                new System.Xml.Linq.XAttribute("fired", a.fired),
                a.failures == null ? null : a.failures.Select(f => new System.Xml.Linq.XElement("failure", f.id)))));
        }

        private static int? number(Dictionary<string, string> parameters, string key)
        {
            string text;
            int value;
            return parameters.TryGetValue(key, out text) && int.TryParse(text, out value) ? value : (int?)null;
        }

        /// <summary>Set once its failures have been set (a software trigger sets them at once).</summary>
        public bool fired;

        /// <summary>Takes it off the list; the failures it set are reset with it.</summary>
        public void remove()
        {
            bool removed;
            lock (armed)
                removed = armed.Remove(this);
            if (fired && failures != null)
                foreach (Failure failure in failures)
                    failure.reset();
            if (removed)
            {
                onRemove?.Invoke(this);
                webCallback?.webCallback();
            }
        }

        public static void removeAll()
        {
            foreach (ArmedFailure armedFailure in allArmedFailures())
                armedFailure.remove();
        }
    }
}
