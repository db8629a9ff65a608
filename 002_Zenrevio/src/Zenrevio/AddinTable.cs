/*
 * Computes the figures shown for one alternate airport: bearing, distance, arrival time, remaining
 * fuel, flight level, wind and a destination-to-alternate label. Each public method reads flight
 * management state through PathTree.EditClient and branches on propStoreLength. When it is true,
 * figures start from the present position, current time and current fuel. When it is false, they
 * start from the last leg of the first route. The nullable fields, when set, replace the computed
 * wind, distances and flight level. MinutesToGo ties these together, because arrival time and
 * remaining fuel both depend on distance, level speed and headwind.
 */
using CyvoTor;
using BeldaLor;
using System;
using System.Linq;
using static ZenreVio.FunctionService;

namespace ZenreVio
{
	internal sealed class AddinTable
	{
		/// <summary>
		/// The alternate airport; its lat, lon and icao are the end point of every bearing and
		/// distance below.
		/// </summary>
		public CyvoTor.Airport parentVersion;
		/// <summary>
		/// True makes every figure start from the present position, current time and current fuel;
		/// false makes them start from the last leg of the first route. The constructor sets it to
		/// true.
		/// </summary>
		public bool propStoreLength;
		/// <summary>
		/// When set, used as the wind in place of the one fetched in present-position mode.
		/// </summary>
		public WindVector activePath;
		/// <summary>
		/// When set, DirectDistance returns this value instead of the great-circle distance.
		/// </summary>
		public double? keywordsMap;
		/// <summary>
		/// When set, DistanceFromDestination uses this value instead of computing one, and
		/// FormatXmlFile then shows the distance without parentheses.
		/// </summary>
		public double? dataAvailable;
		/// <summary>
		/// When set, used as the flight level instead of the one EditStream derives from weight.
		/// </summary>
		public int? managerLength;
		/// <summary>
		/// Marks the alternate the crew picked (the CDU page then offers it as proposed). No code
		/// in the source sets it.
		/// </summary>
		public bool QuoteWindow;

		public AddinTable(CyvoTor.Airport parentVersion)
		{
			this.parentVersion = parentVersion;
			this.propStoreLength = true;
		}

        private WindVector Wind
		{
			get
			{
				WindVector wind = this.activePath;
				// In route mode with no wind of its own the result stays null, so MinutesToGo
				// skips the headwind correction.
				if (null == wind && this.propStoreLength)
				{
					wind = PathTree.EditClient.DisconnectMenu();
				}
				return wind;
			}
		}

		private int? FlightLevel
		{
			get
			{
				// managerLength takes precedence; otherwise the level comes from EditStream and
				// may be null.
				return (this.managerLength != null) ? new int?(this.managerLength.Value) : this.EditStream();
			}
		}

		public string SearchConnection()
		{
			WindVector wind = this.Wind;
			return (wind != null) ? wind.ToString() : null;
		}

		public string LoadMethod()
		{
			int? level = this.FlightLevel;
            return (level != null) ? QuoteImage.DisconnectMenu(level.Value) : null;
		}

		private Leg LastLeg()
		{
			// Only the first route is read; a null route yields no last leg.
			OptionsCollection.PluginEditor route = PathTree.EditClient.navigation.fms.routes[0].ToggleProject;
            return (route != null) ? route.namesInitialized.LastOrDefault<Leg>() : null;
		}

		public double InsertNode()
		{
			// Route mode measures from the last leg's computed position; if there is no leg it
			// falls through to the present position.
			if (!this.propStoreLength)
			{
				Leg leg = this.LastLeg();
                if (leg != null)
                {
                    return util.trueBearing(leg._calc_Lat, leg._calc_Lon, this.parentVersion.lat, this.parentVersion.lon);
                }
			}
			// RemoveOutline supplies the present position as latitude at index 0 and longitude at
			// index 1.
			double[] position = PathTree.EditClient.navigation.fms.RemoveOutline();
			return util.trueBearing(position[0], position[1], this.parentVersion.lat, this.parentVersion.lon);
		}

		public string SortDeployment()
		{
			DateTime? time;
			if (this.propStoreLength)
			{
				time = new DateTime?(PathTree.EditClient.currentTime());
			}
			else
			{
				Leg leg = this.LastLeg();
                if (leg != null)
                {
                    time = leg.ETA;
                }
                else
                {
                    time = null;
                }
			}
			if (time == null)
			{
				return null;
			}
			DateTime arrival = time.Value;
			// Example: a base time of 14:05 and 15 minutes to go give "14:20z".
			arrival = arrival.AddMinutes(this.MinutesToGo());
			return arrival.ToString("HH:mm") + "z";
		}

		private double MinutesToGo()
		{
			DomainContext fms = PathTree.EditClient.navigation.fms;
			double[] position = fms.RemoveOutline();
            int? level = this.FlightLevel;
            // Without a flight level there is no speed, so zero minutes are added and arrival time
            // and fuel stay unchanged.
            if (level == null)
            {
                return 0.0;
            }

            double? distance = this.propStoreLength ? new double?(this.DirectDistance(position[0], position[1])) : this.DistanceFromDestination();
            if (distance == null)
            {
                return 0.0;
            }

            // Ground speed is the level's speed minus the headwind along the bearing to the
            // alternate. Example: a distance of 120 at a speed of 480 with no wind gives 60 × 120
            // / 480 = 15 minutes.
            double speed = fms.IncreaseDirectory(level.Value);
            WindVector wind = this.Wind;
            if (wind != null)
            {
                speed -= wind.headWind(this.InsertNode());
            }
            return 60.0 * distance.Value / speed;
		}

		public string GenerateStream()
		{
            Nullable<Weight> fuel = null;
            if (this.propStoreLength)
			{
				fuel = new Weight?(PathTree.EditClient.fuelWeight());
			}
			else
			{
				Leg leg = this.LastLeg();
                if (leg != null)
                {
                    fuel = leg._fuel;
                }
            }
            if (fuel == null)
            {
                return "";
            }

			// Burn is a fixed 2400 kg per hour over the minutes to go, so 15 minutes removes 600
			// kg from the starting fuel.
			Weight burn = Weight.fromKg(2400.0 * this.MinutesToGo() / 60.0);
			fuel = fuel != null ? new Weight?(fuel.GetValueOrDefault() - burn) : null;
			// The converted weight is divided by 1000 and shown with one decimal and a T suffix.
			return string.Format("{0:0.0} T", OptionsOptions.DetachPciture.GenerateStream(fuel.Value) / 1000.0);
		}

		/// <summary>
		/// The two parameters are the start point's latitude and longitude, whatever their names
		/// suggest.
		/// </summary>
		public double BatchBuildMethod(double parentVersion, double propStoreLength)
		{
			bool fromPresentPosition = this.propStoreLength;
			double result;
			if (fromPresentPosition)
			{
				result = this.DirectDistance(parentVersion, propStoreLength);
			}
			else
			{
				OptionsCollection.PluginEditor route = PathTree.EditClient.navigation.fms.routes[0].ToggleProject;
				// With a route and a leg, the distance is the route's own figure from the given
				// point plus the great-circle hop from the last leg to the alternate. Without a
				// route or a leg, it is a straight line from the point.
				Leg leg = (route == null) ? OutlineManager.parentVersion : route.namesInitialized.LastOrDefault<Leg>();
				double distance = (leg == null || route == null) ? util.distance(parentVersion, propStoreLength, this.parentVersion.lat, this.parentVersion.lon) : (route.DisconnectTextFile(parentVersion, propStoreLength) + util.distance(leg._calc_Lat, leg._calc_Lon, this.parentVersion.lat, this.parentVersion.lon));
				result = distance;
			}
			return result;
		}

		private double DirectDistance(double latitude, double longitude)
		{
            if (this.keywordsMap != null)
            {
                return keywordsMap.Value;
            }
			return util.distance(latitude, longitude, this.parentVersion.lat, this.parentVersion.lon);
		}

		private double? DistanceFromDestination()
		{
			// The route's NavigateConnection string is looked up as an ICAO code when no last leg
			// exists.
			string nextLeg = PathTree.EditClient.navigation.fms.routes[0].NavigateConnection;
			double? result;
			if (this.dataAvailable != null)
			{
				result = new double?(this.dataAvailable.Value);
			}
			else
			{
                Leg leg = this.LastLeg();
                double? distance;
                // With a last leg, the distance runs from that leg to the alternate rather than
                // from the destination airport.
                if (leg == null)
                {
                    CyvoTor.Airport destination = CyvoTor.Airport.getByIcao(nextLeg);
                    // Null is returned when this airport or the destination looked up by ICAO is
                    // null.
                    if (null == this.parentVersion || null == destination)
                    {
                        distance = null;
                    }
                    else
                    {
                        distance = util.distance(this.parentVersion.lat, this.parentVersion.lon, destination.lat, destination.lon);
                    }
                    result = distance;
                }
                else
				{
					result = new double?(util.distance(leg._calc_Lat, leg._calc_Lon, this.parentVersion.lat, this.parentVersion.lon));
				}
			}
			return result;
		}

		public string FormatXmlFile()
		{
			string nextLeg = PathTree.EditClient.navigation.fms.routes[0].NavigateConnection;
			string result;
			// The label is produced only in route mode and only when a destination code exists.
			if (this.propStoreLength || nextLeg == null)
			{
				result = null;
			}
			else
			{
				double? distance = this.DistanceFromDestination();
				if (distance == null)
				{
					result = null;
				}
				else
				{
					string text = util.formatDistance(distance.Value);
					if (this.dataAvailable == null)
					{
						// Parentheses mark a computed distance; a fixed dataAvailable value is
						// shown without them.
						text = " (" + text + ")";
					}
					result = string.Format("{0}/{1} {2}", nextLeg, this.parentVersion.icao, text);
				}
			}
			return result;
		}

		public int? EditStream()
		{
			// ToggleStub supplies a weight, and PackageDictionary.EnablePath maps it to a level
			// array whose first entry is used. A null at either step gives no level.
			Weight? weight = PathTree.EditClient.navigation.fms.ToggleStub();
			if (weight == null)
			{
                return null;
			}

			int[] levels = PackageDictionary.EnablePath(weight.Value);
            if (levels == null)
            {
                return null;
            }
			return new int?(levels[0]);
		}
	}
}
