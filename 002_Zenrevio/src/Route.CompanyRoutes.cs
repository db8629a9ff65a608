using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

/// <summary>
/// The company routes' other half (in no source): the companyroutes.xml reader.
/// </summary>
public partial class Route
{
	/// <summary>
	/// The stored company routes of companyroutes.xml (&lt;routes&gt;&lt;route name="..."&gt;route string&lt;/route&gt;...),
	/// read again once the file has changed; no file gives none.
	/// </summary>
	public static IEnumerable<Route> LoadAll()
	{
		lock (routes)
		{
			if (routes.Count == 0 || changePending)
			{
				changePending = false;
				routes.Clear();
				if (File.Exists(routesFileName))
				{
					foreach (XElement element in XDocument.Load(routesFileName).Root.Elements("route"))
					{
						Route route = new Route(true, element);
						routes[route.Name] = route;
					}
				}
			}
			return routes.Values.ToList();
		}
	}
}
