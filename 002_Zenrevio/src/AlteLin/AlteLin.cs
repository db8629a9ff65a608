/*
 * Keeps a static registry of aircraft position snapshots keyed by Name, built from numbers, copied
 * from another instance or read from XML, and written back out as an XML document; a separate
 * FlightPlan class holds a list of menu items and a link to another plan. Update stores a copy,
 * and the lookup methods FindByName, FindById and Current return copies rather than the stored
 * objects. LoadPositions projects stored positions forward by elapsed time and a drift rate, and
 * passes the result through SetId, which clears names.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace AlteLin
{
    public class FlightPlan
    {
        public enum CockpitStateEnum
        {
            Ground,
            Takeoff,
            Final,
            Final30,
            Air
        }

        /// <summary>
        /// Link to a following plan; nothing here sets or walks it.
        /// </summary>
        public FlightPlan Next;

        /// <summary>
        /// Being static and unassigned here, it starts as Ground, the enum's first and zero value.
        /// </summary>
        public static FlightPlan.CockpitStateEnum DefaultState;

        /// <summary>
        /// Keeps items whose IsActive() returns false; the query is deferred, so Waypoints is read
        /// afresh each time it is enumerated.
        /// </summary>
        private IEnumerable<MenuItemBase> GetActiveWaypoints()
        {
            return from d in Waypoints
                   where !d.IsActive()
                   select d;
        }

        public void AddWaypoint(MenuItemBase waypoint)
        {
            Waypoints.Add(waypoint);
        }

        /// <summary>
        /// Lazily maps each item kept by GetActiveWaypoints to its GetStatusText() result.
        /// </summary>
        public IEnumerable<string> GetWaypointNames()
        {
            return from d in GetActiveWaypoints()
                   select d.GetStatusText();
        }

        /// <summary>
        /// Names come back in declaration order: Ground, Takeoff, Final, Final30, Air.
        /// </summary>
        public static string[] GetStateNames()
        {
            return Enum.GetNames(typeof(FlightPlan.CockpitStateEnum));
        }

        public List<MenuItemBase> Waypoints = new List<MenuItemBase>();
    }

    public class AircraftPosition2
    {
        public bool IsValid
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string[] Tags
        {
            get;
            set;
        }

        public bool IsLocked
        {
            get;
            set;
        }

        public double Latitude
        {
            get;
            set;
        }

        public double Longitude
        {
            get;
            set;
        }

        public double Pitch
        {
            get;
            set;
        }

        public double Bank
        {
            get;
            set;
        }

        public double Heading
        {
            get;
            set;
        }

        public double Altitude
        {
            get;
            set;
        }

        public double Speed
        {
            get;
            set;
        }

        public double VerticalSpeed
        {
            get;
            set;
        }

        public bool IsEnabled
        {
            get;
            set;
        }

        public FlightPlan.CockpitStateEnum State
        {
            get;
            set;
        }

        public string DisplayName
        {
            get
            {
                // Invariant culture keeps '.' as the decimal mark, so ';' stays the only
                // separator; a null Name gives an empty first field. Altitude comes last here,
                // unlike its order in the constructor.
                return string.Format(CultureInfo.InvariantCulture, "{0};{1};{2};{3};{4};{5};{6};{7};{8}", new object[]
                {
                    Name,
                    Latitude,
                    Longitude,
                    Pitch,
                    Bank,
                    Heading,
                    Speed,
                    VerticalSpeed,
                    Altitude
                });
            }
        }

        /// <summary>
        /// Name stays null, so Update cannot store this instance until a Name is assigned; State
        /// always starts at Ground.
        /// </summary>
        public AircraftPosition2(double latitude, double longitude, double altitude, double verticalSpeed, double pitch, double bank, double heading, double speed, bool isEnabled)
        {
            Name = null;
            Latitude = latitude;
            Longitude = longitude;
            Altitude = altitude;
            VerticalSpeed = verticalSpeed;
            Pitch = pitch;
            Bank = bank;
            Heading = heading;
            Speed = speed;
            IsValid = true;
            IsEnabled = isEnabled;
            State = FlightPlan.CockpitStateEnum.Ground;
        }

        /// <summary>
        /// Requires the name attribute and all eight child elements; a missing one throws
        /// NullReferenceException and an unparsable number throws FormatException. IsEnabled and
        /// State keep their defaults (false, Ground).
        /// </summary>
        public AircraftPosition2(XElement element)
        {
            Name = element.Attribute("name").Value;
            IsValid = true;
            Latitude = double.Parse(element.Element("lat").Value, CultureInfo.InvariantCulture);
            Longitude = double.Parse(element.Element("lon").Value, CultureInfo.InvariantCulture);
            Pitch = double.Parse(element.Element("pitch").Value, CultureInfo.InvariantCulture);
            Bank = double.Parse(element.Element("bank").Value, CultureInfo.InvariantCulture);
            Heading = double.Parse(element.Element("heading").Value, CultureInfo.InvariantCulture);
            Speed = double.Parse(element.Element("speed").Value, CultureInfo.InvariantCulture);
            VerticalSpeed = double.Parse(element.Element("verticalSpeed").Value, CultureInfo.InvariantCulture);
            Altitude = double.Parse(element.Element("altitude").Value, CultureInfo.InvariantCulture);
        }

        public AircraftPosition2()
        {
            IsValid = false;
        }

        /// <summary>
        /// Chaining through the numeric constructor resets State to Ground and IsValid to true
        /// whatever the source held; Tags and IsLocked are not carried over.
        /// </summary>
        public AircraftPosition2(AircraftPosition2 other) : this(other.Latitude, other.Longitude, other.Altitude, other.VerticalSpeed, other.Pitch, other.Bank, other.Heading, other.Speed, other.IsEnabled)
        {
            Name = other.Name;
        }

        /// <summary>
        /// Converts pitch from degrees to radians and speed from knots to m/s (0.51444). With pitch
        /// 0 the getter returns VerticalSpeed unchanged.
        /// </summary>
        public double Weight
        {
            get
            {
                return VerticalSpeed - 9.81 * Math.Sin(Pitch * 0.017453292519943295) * (Speed * 0.51444);
            }
            set
            {
                double num = VerticalSpeed;
                // Inverts the getter, so reading Weight back returns the value set; zero Speed or
                // a ratio outside [-1, 1] makes Pitch NaN.
                Pitch = -Math.Asin((value - num) / (9.81 * (Speed * 0.51444))) * 57.29577951308232;
            }
        }

        public double Scale
        {
            get
            {
                // Example: Altitude 1000, Pitch 0 gives 1000, because the sine term vanishes.
                return Altitude - Math.Sin(Pitch * 0.017453292519943295) * Speed * 0.51444 * 360.0;
            }
            set
            {
                double num = Math.Sin(Pitch * 0.017453292519943295) * Speed * 0.51444 * 360.0;
                // Solves the getter for Pitch, so Altitude 1000 and value 1000 give asin(0) = 0;
                // zero Speed yields NaN or infinity inside Asin.
                Pitch = Math.Asin((Altitude - value) / 360.0 / (Speed * 0.51444)) * 57.29577951308232;
                // Any target below 5 overrides the computed pitch with level flight.
                if (value < 5.0)
                {
                    Pitch = 0.0;
                }
            }
        }

        public AircraftPosition2 OffsetBy(double altitudeOffset)
        {
            // The copy has no Name, so it is not tied to any stored entry until renamed and passed
            // to Update.
            AircraftPosition2 position = new AircraftPosition2(this);
            position.Name = null;
            position.Altitude = this.Altitude + altitudeOffset;
            return position;
        }

        public AircraftPosition2 MoveBy(double altitudeOffset, double headingOffset)
        {
            AircraftPosition2 position = new AircraftPosition2(this);
            position.Name = null;
            position.Altitude = this.Altitude + altitudeOffset;
            position.Heading = this.Heading + headingOffset;
            return position;
        }

        /// <summary>
        /// Counts only the name-keyed entries.
        /// </summary>
        public static int Count
        {
            get
            {
                return AircraftPosition2._positions.Count;
            }
        }

        public static AircraftPosition2 FindByName(string name)
        {
            foreach (AircraftPosition2 position in AircraftPosition2._positions.Values)
            {
                // Case-insensitive, so "abc" matches a stored "ABC"; the first match in dictionary
                // order wins.
                if (string.Compare(position.Name, name, true) == 0)
                {
                    return new AircraftPosition2(position);
                }
            }
            return null;
        }

        public static AircraftPosition2 FindById(int id)
        {
            // Scans every pair instead of indexing, returning a copy of the first value whose key
            // equals id, or null.
            foreach (KeyValuePair<int, AircraftPosition2> keyValuePair in AircraftPosition2._positionsById)
            {
                if (keyValuePair.Key == id)
                {
                    return new AircraftPosition2(keyValuePair.Value);
                }
            }
            return null;
        }

        /// <summary>
        /// Clears this instance's Name, then clears the Name of the entry stored under id and marks
        /// it invalid; this instance is not stored under id.
        /// </summary>
        public void SetId(int id)
        {
            this.Name = null;
            foreach (KeyValuePair<int, AircraftPosition2> keyValuePair in AircraftPosition2._positionsById)
            {
                if (keyValuePair.Key == id)
                {
                    keyValuePair.Value.Name = null;
                    keyValuePair.Value.IsValid = false;
                }
            }
        }

        public static AircraftPosition2 Current
        {
            get
            {
                // Stored entries get a null Name only by being changed after Update, as SetId does
                // during LoadPositions; the first such entry in dictionary order is copied.
                foreach (var value in AircraftPosition2._positions.Values)
                {
                    if (value.Name == null)
                    {
                        return new AircraftPosition2(value);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Removes the entry keyed by this Name; does nothing when Name is null or not stored.
        /// </summary>
        public void Refresh()
        {
            string key = this.Name;
            if (key != null)
            {
                AircraftPosition2._positions.Remove(key);
            }
        }

        public XElement ToXml()
        {
            return new XElement("AircraftPosition", new object[]
            {
                new XAttribute("name", Name),
                new XElement("lat", Latitude),
                new XElement("lon", Longitude),
                new XElement("pitch", Pitch),
                new XElement("bank", Bank),
                new XElement("heading", Heading),
                new XElement("speed", Speed),
                new XElement("verticalSpeed", VerticalSpeed),
                new XElement("altitude", Altitude)
            });
        }

        public static XDocument CreateDocument()
        {
            return new XDocument(new object[]
            {
                new XElement("AircraftPositions", from v in AircraftPosition2._positions.Values
                                                  orderby v.Name
                                                  select v.ToXml())
            });
        }

        /// <summary>
        /// Stores a copy, so later changes to this instance do not reach the registry; an existing
        /// entry with the same case-sensitive key is replaced, and a null Name throws
        /// ArgumentNullException.
        /// </summary>
        public void Update()
        {
            AircraftPosition2._positions[this.Name] = new AircraftPosition2(this);
        }

        public void Normalize()
        {
            string key = this.Name;
            if (key != null)
            {
                AircraftPosition2._positions.Remove(key);
            }
        }

        /// <summary>
        /// Deferred; changing _positions while the caller is still enumerating throws
        /// InvalidOperationException.
        /// </summary>
        public static IEnumerable<string> GetNames()
        {
            foreach (var value in AircraftPosition2._positions.Values)
            {
                yield return value.DisplayName;
            }
            yield break;
        }

        /// <summary>
        /// Joins one DisplayName per line with CRLF; an empty registry gives a string with no
        /// lines.
        /// </summary>
        public static string GetDefaultName()
        {
            return string.Join("\r\n", AircraftPosition2.GetNames());
        }

        public static void SavePositions()
        {
            // Relative path, resolved against the process's current working directory.
            AircraftPosition2.CreateDocument().Save("positions.xml");
        }

        public static void LoadPositions()
        {
            DateTime now = DateTime.Now;
            // A zero latitude drift skips the whole projection, though the timestamp below still
            // advances.
            if (AircraftPosition2._drift[0] != 0.0)
            {
                // 36,000,000,000 ticks of 100 ns make one hour, so 30 minutes elapsed gives 0.5
                // and drift is applied per hour.
                double num = (double)(now.Ticks - AircraftPosition2._lastUpdate.Ticks) / 36000000000.0;
                foreach (var position in AircraftPosition2._positions.Values)
                {
                    // Positions with latitude within ±1 degree are left as they are.
                    if (Math.Abs(position.Latitude) > 1.0)
                    {
                        double num2 = position.Latitude + AircraftPosition2._drift[0] * num;
                        double num3 = position.Longitude + AircraftPosition2._drift[1] * num;
                        // Altitude is converted from feet to metres; SetId then clears this stored
                        // entry's Name while its key stays, which lets Current find it afterwards.
                        position.SetId((int)PositionIdLookup.GetId((float)num2, (float)num3, (float)(position.Altitude * 0.3048)));
                    }
                }
            }
            // Always updated, so the next call measures time from this call.
            AircraftPosition2._lastUpdate = now;
        }

        /// <summary>
        /// Keyed by Name with the default case-sensitive comparer; FindByName compares names
        /// case-insensitively instead.
        /// </summary>
        private static Dictionary<string, AircraftPosition2> _positions = new Dictionary<string, AircraftPosition2>();

        /// <summary>
        /// Read by FindById and SetId.
        /// </summary>
        private static Dictionary<int, AircraftPosition2> _positionsById = new Dictionary<int, AircraftPosition2>();

        /// <summary>
        /// Element 0 is the latitude rate and element 1 the longitude rate, both per hour, as used
        /// by LoadPositions.
        /// </summary>
        private static double[] _drift = new double[2];

        /// <summary>
        /// Starts at type initialization, so the first LoadPositions measures elapsed time from
        /// then.
        /// </summary>
        private static DateTime _lastUpdate = DateTime.Now;
    }
}
