using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BeldaLor;

namespace CyvoTor
{
    /// <summary>
    /// A stored company route: a name and its route text ("EDDF DCT EDDM", origin, fixes joined by
    /// airway names or DCT, destination), kept in companyroutes.xml. The legs are made from the text
    /// on first use (prepare).
    /// </summary>
    public class CompanyRoute
    {
        private const string routesFile = "companyroutes.xml";
        private static readonly Dictionary<string, CompanyRoute> routes = new Dictionary<string, CompanyRoute>();

        public string name;
        public string input;
        /// <summary>True for a route kept in this server's own file.</summary>
        public bool local = true;
        public Airport origin;
        public Airport destination;
        public List<Leg> legs;

        static CompanyRoute()
        {
            if (!File.Exists(routesFile))
                return;
            foreach (XElement element in XDocument.Load(routesFile).Root.Elements("route"))
            {
                var route = new CompanyRoute { name = (string)element.Attribute("name"), input = element.Value.Trim() };
                routes[route.name] = route;
            }
        }

        /// <summary>Changes whenever a route is added or deleted.</summary>
        public static int hash
        {
            get
            {
                lock (routes)
                    return string.Join("|", routes.Keys.OrderBy(k => k)).GetHashCode();
            }
        }

        public static CompanyRoute byName(string name)
        {
            CompanyRoute route;
            lock (routes)
                return name != null && routes.TryGetValue(name, out route) ? route : null;
        }

        public static IEnumerable<CompanyRoute> all()
        {
            lock (routes)
                return routes.Values.ToArray();
        }

        public static void delete(string name)
        {
            lock (routes)
                routes.Remove(name);
        }

        /// <summary>Stores this route under the given name, replacing one of that name.</summary>
        public void register(string name)
        {
            this.name = name;
            lock (routes)
                routes[name] = this;
        }

        public static void save()
        {
            lock (routes)
                new XDocument(new XElement("routes", routes.Values.Where(r => r.local).Select(r => new XElement("route", new XAttribute("name", r.name), r.input)))).Save(routesFile);
        }

        /// <summary>
        /// Reads a route text. Unknown airports or fixes are named in error; the route keeps what
        /// could be read, or is null when nothing could.
        /// </summary>
        public static CompanyRoute parse(string input, out string error)
        {
            error = null;
            string[] tokens = (input ?? "").ToUpperInvariant().Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length == 0)
            {
                error = "empty route";
                return null;
            }

            var route = new CompanyRoute { input = string.Join(" ", tokens), legs = new List<Leg>() };
            var unknown = new List<string>();
            int first = 0;
            int last = tokens.Length - 1;
            route.origin = Airport.getByIcao(tokens[0]);
            if (route.origin != null)
                first = 1;
            if (last >= first)
            {
                route.destination = Airport.getByIcao(tokens[last]);
                if (route.destination != null)
                    last--;
            }

            double lat = route.origin != null ? route.origin.lat : double.NaN;
            double lon = route.origin != null ? route.origin.lon : double.NaN;
            string airway = "DCT";
            bool expectFix = true;
            for (int i = first; i <= last; i++)
            {
                if (tokens[i] == "DCT" || !expectFix)
                {
                    airway = tokens[i];
                    expectFix = true;
                    continue;
                }
                Waypoint[] candidates = DataBase.instance.getWaypoint(tokens[i]) ?? new Waypoint[0];
                Waypoint waypoint = double.IsNaN(lat)
                    ? candidates.FirstOrDefault()
                    : candidates.OrderBy(w => util.distance(lat, lon, w.lat, w.lon)).FirstOrDefault();
                if (waypoint == null)
                {
                    unknown.Add(tokens[i]);
                }
                else
                {
                    route.legs.Add(new Leg { waypoint = waypoint, segmentKey = airway, wptLat = waypoint.lat, wptLon = waypoint.lon, trackCode = "TF" });
                    lat = waypoint.lat;
                    lon = waypoint.lon;
                }
                airway = "DCT";
                expectFix = false;
            }

            if (route.origin == null)
                unknown.Insert(0, tokens[0] + " (origin)");
            if (unknown.Count != 0)
                error = "unknown: " + string.Join(", ", unknown);
            if (route.origin == null && route.legs.Count == 0)
                return null;
            return route;
        }

        /// <summary>Makes the legs from the route text; false if it has errors.</summary>
        public bool prepare()
        {
            string error;
            CompanyRoute parsed = parse(this.input, out error);
            if (parsed == null || error != null)
                return false;
            this.origin = parsed.origin;
            this.destination = parsed.destination;
            this.legs = parsed.legs;
            return true;
        }

        public IEnumerable<XElement> getLegXML()
        {
            return this.legs.Select(l => new XElement("leg",
                new XAttribute("name", l.waypoint.name ?? ""),
                new XAttribute("airway", l.segmentKey ?? ""),
                new XAttribute("lat", l.wptLat),
                new XAttribute("lon", l.wptLon)));
        }

        public static string htmlSelector()
        {
            var select = new XElement("select", new XAttribute("class", "btn"), new XAttribute("name", "companyRoute"), new XAttribute("id", "companyRoute"));
            foreach (CompanyRoute route in all().OrderBy(r => r.name))
                select.Add(new XElement("option", route.name));
            return select.ToString();
        }
    }
}
