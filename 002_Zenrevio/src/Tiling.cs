using System;
using AlteLin;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Runtime.CompilerServices;

public partial class Tiling
{
	public enum NavDataProcedureType
	{
		/// <summary>
		/// The value is 2^24 (16777216).
		/// </summary>
		ILS = 16777216
	}

	private static Tiling instance = null;

	private OleDbConnection connection;

	private string databaseVersion;

	private string databaseVersionCompact;

	private string primaryEffectiveDate;

	private string primaryExpiryDate;

	private string exceptionsEffectiveDate;

	private string exceptionsExpiryDate;

	private bool primaryFlag;

	private bool secondaryFlag;

	private WeakReference cacheReference;

	/// <summary>
	/// Holds a position pair and the markers found for it, so a repeated query for the same
	/// position can reuse the list.
	/// </summary>
	private Tuple<double, double, List<ApproachMarker>> nearbyMarkerCache;

	public string DatabaseVersion
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return databaseVersion;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set
		{
			databaseVersion = value;
		}
	}

	public string DatabaseVersionCompact
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return databaseVersionCompact;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set
		{
			databaseVersionCompact = value;
		}
	}

	public string PrimaryEffectiveDate
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return primaryEffectiveDate;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set
		{
			primaryEffectiveDate = value;
		}
	}

	public string PrimaryExpiryDate
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return primaryExpiryDate;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set
		{
			primaryExpiryDate = value;
		}
	}

	public string ExceptionsEffectiveDate
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return exceptionsEffectiveDate;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set
		{
			exceptionsEffectiveDate = value;
		}
	}

	public string ExceptionsExpiryDate
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return exceptionsExpiryDate;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set
		{
			exceptionsExpiryDate = value;
		}
	}

	public bool PrimaryFlag
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return primaryFlag;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			primaryFlag = value;
		}
	}

	public bool SecondaryFlag
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return secondaryFlag;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			secondaryFlag = value;
		}
	}

	/// <summary>
	/// Concurrent dictionaries allow access from several threads; the plain dictionaries below are
	/// not synchronized by themselves.
	/// </summary>
	private ConcurrentDictionary<string, Navaid[]> navaidsByIdent = new ConcurrentDictionary<string, Navaid[]>();

	private ConcurrentDictionary<string, Navaid> navaidCache = new ConcurrentDictionary<string, Navaid>();

	private Dictionary<string, Navaid[]> navaidGroups = new Dictionary<string, Navaid[]>();

	private Dictionary<string, Navaid[]> airportNavaids = new Dictionary<string, Navaid[]>();

	private Dictionary<string, Network> networks = new Dictionary<string, Network>();

	private Dictionary<string, NavPoint[]> navPointsByName = new Dictionary<string, NavPoint[]>();

	/// <summary>
	/// Separate name-keyed and id-keyed maps of user waypoints exist; GetUserWaypointCount counts
	/// only the userWaypoints map.
	/// </summary>
	private Dictionary<string, UserWaypoint> userWaypointsByName = new Dictionary<string, UserWaypoint>();

	private Dictionary<string, UserWaypoint> userWaypoints = new Dictionary<string, UserWaypoint>();

	private Dictionary<string, BeldaLor.MapRunway> mapRunways = new Dictionary<string, BeldaLor.MapRunway>();

	private List<ApproachMarker> approachMarkers = new List<ApproachMarker>();

	private Dictionary<int, MapNavaidItem> mapNavaidItems = new Dictionary<int, MapNavaidItem>();

	private Dictionary<int, NavPoint> navPoints = new Dictionary<int, NavPoint>();

	private Dictionary<int, UserWaypoint> userWaypointsById = new Dictionary<int, UserWaypoint>();

	private Dictionary<int, RouteLeg[]> routeLegs = new Dictionary<int, RouteLeg[]>();

	private Dictionary<int, NavigationLeg> navigationLegs = new Dictionary<int, NavigationLeg>();

	private Dictionary<int, NavigationLeg> secondaryNavigationLegs = new Dictionary<int, NavigationLeg>();

	/// <summary>
	/// Keyed on a double coordinate, so a lookup only hits on an exactly equal value; rounding
	/// differences produce a miss.
	/// </summary>
	private Dictionary<double, NavigationLeg[]> legsByFirstCoordinate = new Dictionary<double, NavigationLeg[]>();

	private Dictionary<double, NavigationLeg[]> legsBySecondCoordinate = new Dictionary<double, NavigationLeg[]>();

	private Dictionary<string, NavigationLeg[]> legsByName = new Dictionary<string, NavigationLeg[]>();

	private Dictionary<string, int> nameCounts = new Dictionary<string, int>();

	private Dictionary<string, double[]> positionsByName = new Dictionary<string, double[]>();

	private Dictionary<MapNavaidItem, NavPoint> navPointByItem = new Dictionary<MapNavaidItem, NavPoint>();

	/// <summary>
	/// Translates an incorrect ICAO code to the correct one.
	/// </summary>
	private Dictionary<string, string> icaoCorrections = new Dictionary<string, string> { { "FAJS", "FAOR" } };

	/// <summary>
	/// Lock object for this instance.
	/// </summary>
	private object syncRoot = new object();

	/// <summary>
	/// Loads the database first and only then the transition altitudes, because the navdata attempt
	/// reads the tables just opened. A missing or failing database is logged and startup continues,
	/// so every lookup must cope with empty collections.
	/// </summary>
	private Tiling()
	{
		// Starts as an empty string so callers see a non-null version even when no database loads.
		DatabaseVersion = "";
		string text = FindDatabasePath();
		if (text == null)
		{
			Logger.Current.Log("Database", "No navigation database found, continuing without navigation data", true);
		}
		else
		{
			Logger.Current.Log("Database", "Navigation database found in " + text, false);
			if (!LoadDatabase(text))
			{
				Logger.Current.Log("Database", "Error loading navigation database, continuing without navigation data", true);
			}
		}
		// When loading from navdata succeeds the constructor returns here, so
		// transitionAltitudes.xml is read only when that attempt fails, including when no database
		// was found.
		if (LoadTransitionAltitudesFromNavData())
		{
			Logger.Current.Log("Database", "Loaded transition altitudes from navdata", false);
			return;
		}
		Logger.Current.Log("Database", "Unable to load transition altitudes from navdata. Using transitionAltitudes.xml", false);
		LoadTransitionAltitudes();
	}

	/// <summary>
	///     Returns the number of waypoints loaded into the database
	/// </summary>
	/// <returns></returns>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetUserWaypointCount()
	{
		// Counts only user waypoints, not navaids or other points.
		return userWaypoints.Count;
	}

	/// <summary>
	///     Gets all navaid items in the database
	/// </summary>
	/// <returns></returns>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public IEnumerable<MapNavaidItem> GetMapNavaidItems()
	{
		// Returns the live value collection, not a copy, so changing mapNavaidItems while a caller
		// enumerates it throws.
		return mapNavaidItems.Values;
	}

	/// <summary>
	/// Convenience overload that passes false as the second argument.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public NavPoint[] FindNavPoints(string id)
	{
		return FindNavPoints(id, false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public IEnumerable<UserWaypoint> GetUserWaypoints()
	{
		// Also a live view of the dictionary values.
		return userWaypoints.Values;
	}
}
