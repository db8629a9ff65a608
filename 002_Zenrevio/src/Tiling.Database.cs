using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using AlteLin;

/// <summary>
/// The navigation database's other half (in no source): the instance, the database search and the transition altitudes.
/// </summary>
public partial class Tiling
{
	private Dictionary<string, int> transitionAltitudes = new Dictionary<string, int>();

	public static Tiling TilingGrid
	{
		get
		{
			if (instance == null)
			{
				instance = new Tiling();
			}
			return instance;
		}
	}

	/// <summary>The navigation database (an Access file, read through OleDb) in the Database folder, or null.</summary>
	private static string FindDatabasePath()
	{
		string folder = DataPaths.GetFolder(DataPaths.Folder.Database);
		return Directory.Exists(folder) ? Directory.GetFiles(folder, "*.mdb").FirstOrDefault() : null;
	}

	/// <summary>The layout of the database's tables is in no source: loading reports failure, so the server continues without navigation data.</summary>
	private bool LoadDatabase(string path)
	{
		return false;
	}

	/// <summary>The navdata's tables are in no source (see LoadDatabase): the attempt fails, so transitionAltitudes.xml is read.</summary>
	private bool LoadTransitionAltitudesFromNavData()
	{
		return false;
	}

	/// <summary>
	/// Reads transitionAltitudes.xml of the Database folder: &lt;airport icao="..."&gt;feet&lt;/airport&gt; a line.
	/// A missing or broken file is logged and leaves the list empty.
	/// </summary>
	private void LoadTransitionAltitudes()
	{
		try
		{
			foreach (XElement element in XDocument.Load(Path.Combine(DataPaths.GetFolder(DataPaths.Folder.Database), "transitionAltitudes.xml")).Root.Elements("airport"))
			{
				transitionAltitudes[element.Attribute("icao").Value] = int.Parse(element.Value);
			}
		}
		catch (System.Exception ex)
		{
			Logger.Current.Log("Database", "Unable to read transitionAltitudes.xml: " + ex.Message, true);
		}
	}

	/// <summary>The transition altitude (feet) of the airport, or null when none is known.</summary>
	public int? GetTransitionAltitude(string icao)
	{
		int altitude;
		return transitionAltitudes.TryGetValue(icao, out altitude) ? altitude : (int?)null;
	}

	/// <summary>The points of that name; with the flag also the user waypoints of that name.</summary>
	public NavPoint[] FindNavPoints(string id, bool withUserWaypoints)
	{
		NavPoint[] points;
		UserWaypoint user;
		IEnumerable<NavPoint> found = navPointsByName.TryGetValue(id, out points) ? points : new NavPoint[0];
		if (withUserWaypoints && userWaypointsByName.TryGetValue(id, out user))
		{
			found = found.Concat(new[] { user });
		}
		return found.ToArray();
	}

	/// <summary>The points inside the area (the map's nav point layer).</summary>
	public IEnumerable<NavPoint> GetNavPoints(double south, double north, double east, double west)
	{
		return navPoints.Values.Where(point => point.GetLatitude() >= south && point.GetLatitude() <= north && point.GetLongitude() >= west && point.GetLongitude() <= east);
	}

	/// <summary>The point of that id, or null.</summary>
	public NavPoint FindPointById(int id)
	{
		NavPoint point;
		return navPoints.TryGetValue(id, out point) ? point : null;
	}
}
