/*
 * Models an airport with an identifier, name, category, optional coordinates, approaches, map
 * shapes and runways, built either from explicit values or from an XML element. Static fields hold
 * state shared by every instance: the id counter, the data file path, a lock object and
 * dictionaries. The XML constructor reads the icao attribute, the name element, an optional
 * longestRunway and an optional lat/lon pair, and then calls Initialize(false). The nested Runway
 * class parses its own XML element and builds an Ils leg from attributes when ILSid is present,
 * along with any ILS child elements.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using AlteLin;

public partial class Airport
{
	private string _icao;

	private string _name;

	private string _category;

	/// <summary>
	/// Null means the position is unknown. The three-argument constructor leaves it null, and so
	/// does an XML element without lat.
	/// </summary>
	private double? _latitude;

	private double? _longitude;

	private int _id;

	private int _longestRunway;

	private List<NavigationLeg> _approaches;

	private List<MapObject> _mapObjects;

	private List<ShapePoint> _shapePoints;

	private List<ShapePoint> _pendingShapePoints;

	/// <summary>
	/// ClearAirportCache drops this whole dictionary by setting it to null, not by emptying it, so
	/// code that uses it must handle null.
	/// </summary>
	private static Dictionary<string, Airport> _airportCache;

	public string Icao
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _icao;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set
		{
			_icao = value;
		}
	}

	public string Name
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _name;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_name = value;
		}
	}

	public string Category
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _category;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_category = value;
		}
	}

	public double Latitude
	{
		get
		{
			// The cast from double? throws InvalidOperationException when no coordinate was ever
			// set, so read Latitude only on airports that have a position.
			return (double)_latitude;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set
		{
			_latitude = value;
		}
	}

	public double Longitude
	{
		get
		{
			return (double)_longitude;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set
		{
			_longitude = value;
		}
	}

	public int Id
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _id;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set
		{
			_id = value;
		}
	}

	public int LongestRunway
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _longestRunway;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_longestRunway = value;
		}
	}

	public List<NavigationLeg> Approaches
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _approaches;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set
		{
			_approaches = value;
		}
	}

	/// <summary>
	/// Runways are keyed by string, and each airport instance gets its own empty dictionary.
	/// </summary>
	private Dictionary<string, Runway> _runways = new Dictionary<string, Runway>();

	public Airport(string icao, double lat, double lon, string category, string name = null)
	{
		Approaches = new List<NavigationLeg>();
		Icao = icao;
		Latitude = lat;
		Longitude = lon;
		Category = category;
		Name = name;
		// Every constructor takes the next value from the shared counter, so the first airport
		// created gets Id 1 and the second gets Id 2, no matter which constructor is used.
		Id = _nextId++;
	}

	public Airport(string icao, string category, string name = null)
	{
		Approaches = new List<NavigationLeg>();
		Icao = icao;
		// Assigning the backing fields directly leaves both coordinates null, which marks the
		// position as unknown.
		_latitude = null;
		_longitude = null;
		Category = category;
		Name = name;
		Id = _nextId++;
	}

	public Airport(XElement element)
	{
		Approaches = new List<NavigationLeg>();
		Icao = element.Attribute("icao").Value;
		Name = element.Element("name").Value;
		XElement xElement = element.Element("longestRunway");
		// A missing longestRunway element leaves LongestRunway at 0.
		if (xElement != null)
		{
			LongestRunway = int.Parse(xElement.Value);
		}
		Id = _nextId++;
		// The coordinates are read as a pair when lat exists, so lon must also be present whenever
		// lat is.
		if (element.Element("lat") != null)
		{
			Latitude = double.Parse(element.Element("lat").Value, CultureInfo.InvariantCulture);
			Longitude = double.Parse(element.Element("lon").Value, CultureInfo.InvariantCulture);
		}
		// This call comes after the identity, Id and any coordinates are assigned.
		Initialize(false);
	}

	public static string DataPath
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _dataPath;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetDataPath(string value)
	{
		_dataPath = value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public IEnumerable<Runway> GetRunways()
	{
		// This returns the dictionary's live value collection, not a copy, so later additions show
		// up through it.
		return _runways.Values;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void ClearAirportCache()
	{
		_airportCache = null;
	}

	private static Dictionary<string, Airport> _airports = new Dictionary<string, Airport>();

	private static Dictionary<string, long> _timestamps = new Dictionary<string, long>();

	/// <summary>
	/// The counter starts at 1, so no constructor ever assigns Id 0.
	/// </summary>
	private static int _nextId = 1;

	private static object _syncRoot = new object();

	/// <summary>
	/// The path is built once at type initialization from the database folder plus a backslash and
	/// the file name. SetDataPath replaces it afterwards.
	/// </summary>
	private static string _dataPath = DataPaths.GetFolder(DataPaths.Folder.Database) + "\\airports.xml";

	[Serializable]
	public struct MapObject
	{
		public enum MapObjectType
		{
			Apron,
			TaxiWay,
			Runway
		}

		public double[] positions;

		public ushort[] indices;

		public MapObjectType mapObjectType;

		public int dbID;

		/// <summary>
		/// The arrays are stored by reference, so changes the caller makes to them later are
		/// visible through this struct.
		/// </summary>
		public MapObject(MapObjectType type, double[] _positions, ushort[] _indices, int _dbID)
		{
			mapObjectType = type;
			positions = _positions;
			indices = _indices;
			dbID = _dbID;
		}
	}

	public struct ShapePoint
	{
		public byte Kind;

		public double Latitude;

		public double Longitude;

		public ShapePoint(byte type, double lat, double lon)
		{
			Kind = type;
			Latitude = lat;
			Longitude = lon;
		}
	}

	public class Runway
	{
		public double Latitude;

		public double Longitude;

		public float Heading;

		public float Width;

		public float Length;

		public string Surface;

		public NavigationLeg Ils;

		public string Id;

		public bool IsPrimary;

		public List<NavigationLeg> IlsEntries = new List<NavigationLeg>();

		public Runway(string _id, double lat, double lon, string surface, float hdg, float length, float width, bool primary)
		{
			// Interning lets runways with the same designator share one string instance.
			Id = string.Intern(_id);
			Latitude = lat;
			Longitude = lon;
			Heading = hdg;
			Width = width;
			Length = length;
			IsPrimary = primary;
			Surface = surface;
		}

		/// <summary>
		/// Surface is left null by this overload.
		/// </summary>
		public Runway(string _id, double lat, double lon, float hdg, float length, float width, bool primary)
		{
			Id = string.Intern(_id);
			Latitude = lat;
			Longitude = lon;
			Heading = hdg;
			Width = width;
			Length = length;
			IsPrimary = primary;
		}

		public Runway(XElement element)
		{
			Id = string.Intern(element.Attribute("id").Value);
			Latitude = double.Parse(element.Attribute("lat").Value, CultureInfo.InvariantCulture);
			Longitude = double.Parse(element.Attribute("lon").Value, CultureInfo.InvariantCulture);
			// Width, length and primary are optional. When absent they keep their defaults of 0, 0
			// and false.
			if (element.Attribute("width") != null)
			{
				// Parsing uses the invariant culture, so "45.5" reads the same in every locale.
				Width = float.Parse(element.Attribute("width").Value, CultureInfo.InvariantCulture);
			}
			if (element.Attribute("length") != null)
			{
				Length = float.Parse(element.Attribute("length").Value, CultureInfo.InvariantCulture);
			}
			if (element.Attribute("primary") != null)
			{
				IsPrimary = bool.Parse(element.Attribute("primary").Value);
			}
			// Heading is required, and an element without it throws.
			Heading = float.Parse(element.Attribute("heading").Value, CultureInfo.InvariantCulture);
			if (element.Attribute("ILSid") != null)
			{
				// Each localizer, glide slope and DME position defaults to the runway's own
				// coordinates. Elevations default to 0 and ranges to 20000. Each attribute
				// overrides its value on its own: with only gsLat given, the glide slope sits at
				// (gsLat, runway Longitude).
				double lat = Latitude;
				double lon = Longitude;
				double gsLat = Latitude;
				double gsLon = Longitude;
				double dmeLat = Latitude;
				double dmeLon = Longitude;
				double ilsElev = 0.0;
				double gsElev = 0.0;
				int locRange = 20000;
				int gsRange = 20000;
				int dmeRange = 20000;
				if (element.Attribute("locLon") != null)
				{
					lon = double.Parse(element.Attribute("locLon").Value, CultureInfo.InvariantCulture);
				}
				if (element.Attribute("locLat") != null)
				{
					lat = double.Parse(element.Attribute("locLat").Value, CultureInfo.InvariantCulture);
				}
				if (element.Attribute("gsLat") != null)
				{
					gsLat = double.Parse(element.Attribute("gsLat").Value, CultureInfo.InvariantCulture);
				}
				if (element.Attribute("gsLon") != null)
				{
					gsLon = double.Parse(element.Attribute("gsLon").Value, CultureInfo.InvariantCulture);
				}
				if (element.Attribute("dmeLat") != null)
				{
					dmeLat = double.Parse(element.Attribute("dmeLat").Value, CultureInfo.InvariantCulture);
				}
				if (element.Attribute("dmeLon") != null)
				{
					dmeLon = double.Parse(element.Attribute("dmeLon").Value, CultureInfo.InvariantCulture);
				}
				if (element.Attribute("ilsElev") != null)
				{
					ilsElev = double.Parse(element.Attribute("ilsElev").Value, CultureInfo.InvariantCulture);
				}
				if (element.Attribute("gsElev") != null)
				{
					gsElev = double.Parse(element.Attribute("gsElev").Value, CultureInfo.InvariantCulture);
				}
				if (element.Attribute("locRange") != null)
				{
					// Ranges are parsed as integers with the current culture, unlike the
					// coordinates.
					locRange = int.Parse(element.Attribute("locRange").Value);
				}
				if (element.Attribute("gsRange") != null)
				{
					gsRange = int.Parse(element.Attribute("gsRange").Value);
				}
				if (element.Attribute("dmeRange") != null)
				{
					dmeRange = int.Parse(element.Attribute("dmeRange").Value);
				}
				// Once ILSid is present, ILSFreq, ILSFrontcourse and gs are also required. The
				// frequency is passed on as its raw string.
				Ils = new NavigationLeg(element.Attribute("ILSid").Value, element.Attribute("ILSFreq").Value, float.Parse(element.Attribute("ILSFrontcourse").Value, CultureInfo.InvariantCulture), float.Parse(element.Attribute("gs").Value, CultureInfo.InvariantCulture), true, lat, lon, ilsElev, gsLat, gsLon, gsElev, locRange, gsRange, dmeLat, dmeLon, dmeRange);
			}
			// ILS child elements are collected into IlsEntries separately from the attribute-based
			// Ils, so a runway can have both.
			foreach (XElement item in element.Elements("ILS"))
			{
				IlsEntries.Add(NavigationLeg.FromXml(item));
			}
		}
	}
}
