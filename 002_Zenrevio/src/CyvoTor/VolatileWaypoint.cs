using BeldaLor;

namespace CyvoTor
{
	/// <summary>A point of the route that no database waypoint holds, taken by its place and name.</summary>
	public class VolatileWaypoint : IVolatileWaypoint
	{
		private readonly double lat;
		private readonly double lon;
		private readonly MapItem.MapItemType itemType;
		private readonly string name;

		public VolatileWaypoint(double lat, double lon, MapItem.MapItemType itemType, string name)
		{
			this.lat = lat;
			this.lon = lon;
			this.itemType = itemType;
			this.name = name;
		}

		public double getLat()
		{
			return lat;
		}

		public double getLon()
		{
			return lon;
		}

		public string getName()
		{
			return name;
		}

		public MapItem.MapItemType getItemType()
		{
			return itemType;
		}
	}
}
