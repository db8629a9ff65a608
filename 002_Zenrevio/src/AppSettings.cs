using System.Drawing;
using System.Xml.Linq;

internal class AppSettings
{
	/// <summary>
	/// Set to record unsaved changes.
	/// </summary>
	public bool IsDirty;

	public string Host = "127.0.0.1";

	public int Port = 8082;

	/// <summary>
	/// Point.Empty until a location is stored.
	/// </summary>
	public Point WindowLocation = Point.Empty;

	public bool AutoConnect = true;

	public XDocument Document;

	public int WindowX;

	public int WindowY;

	/// <summary>
	/// Refresh defaults to 10 seconds and the timeout to 30.
	/// </summary>
	public int RefreshSeconds = 10;

	public int TimeoutSeconds = 30;

	public bool ShowOverlay;

	public bool ShowGrid;

	public bool ShowTooltips = true;

	public bool ShowWind;

	public bool ShowText;

	public bool ShowTerrain;

	public bool ShowLabels;

	public bool ShowHeatmap;

	public bool ShowRain;

	public bool ShowAirports;

	public bool ShowCoastlines;

	public bool ShowAxes;

	/// <summary>
	/// Clouds, tooltips and auto-connect default on; other display options default off.
	/// </summary>
	public bool ShowClouds = true;

	public bool ShowCities;

	public bool ShowMarkers;
}
