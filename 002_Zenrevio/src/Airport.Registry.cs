using System.Collections.Generic;
using System.Xml.Linq;

/// <summary>
/// The airport list's other half (in no source): the registry by ICAO code and the airports.xml reader.
/// </summary>
public partial class Airport
{
	/// <summary>Makes the airport known under its ICAO code; one already known stays unless replace is set.</summary>
	private void Initialize(bool replace)
	{
		lock (_syncRoot)
		{
			if (replace || !_airports.ContainsKey(Icao))
			{
				_airports[Icao] = this;
			}
		}
	}

	/// <summary>
	/// Every known airport; the first call after ClearAirportCache reads airports.xml
	/// (&lt;airports&gt;&lt;airport icao="..."&gt;&lt;name&gt;, lat, lon, longestRunway&lt;/airport&gt;...).
	/// </summary>
	public static IEnumerable<Airport> GetAllAirports()
	{
		lock (_syncRoot)
		{
			if (_airportCache == null)
			{
				foreach (XElement element in XDocument.Load(DataPath).Root.Elements("airport"))
				{
					new Airport(element);
				}
				_airportCache = new Dictionary<string, Airport>(_airports);
			}
			return _airportCache.Values;
		}
	}
}
