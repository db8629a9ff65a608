/*
 * Route holds a named route with its label, endpoints, enable flag and ordered legs, while static
 * fields keep state shared by every route: a dictionary keyed by string, a file name, the last
 * change time, a pending-change flag and a cache duration. OnRouteFileChanged only records when a
 * change happened and sets the flag. ToXmlLegs lazily turns the legs into XML "leg" elements, each
 * carrying the bearing and distance to the next leg.
 */
using System;
using AlteLin;
using BeldaLor;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

public partial class Route
{
    /// <summary>
    /// Static, so one dictionary is shared by all Route instances.
    /// </summary>
    private static readonly Dictionary<string, Route> routes =
        new Dictionary<string, Route>();

    private static readonly string routesFileName = "companyroutes.xml";

    /// <summary>
    /// Pairs a navigation point with the network it belongs to.
    /// </summary>
    public struct LegEntry
    {
        public LegEntry(NavPoint point,
            Network area)
        {
            this.Point = point;
            this.Area = area;
        }

        public NavPoint Point;
        public Network Area;
    }

    public static string[] Aliases = new string[0];

    private static DateTime lastChangeTime = DateTime.MinValue;

    public string Name;
    public string Label;
    public bool IsEnabled;
    public bool IsCircular;
    public List<Route.LegEntry> Entries;
    public List<RouteLeg> Legs;
    private static FileSystemWatcher watcher;
    public Airport Origin;
    public Airport Destination;
    private static bool changePending;
    private static int cacheDuration;

    public static int CacheDuration
    {
        get { return cacheDuration; }
        set { cacheDuration = value; }
    }

    private Route()
    {
    }


    private Route(List<LegEntry> entries, List<RouteLeg> legs,
        string label, Airport origin, Airport destination, bool isEnabled)
    {
        Entries = entries;
        Legs = legs;
        Label = label;
        Origin = origin;
        Destination = destination;
        IsEnabled = isEnabled;
    }

    /// <summary>
    /// Reading .Value throws if the element has no "name" attribute; Label takes the element's text
    /// content.
    /// </summary>
    private Route(bool isEnabled, XElement element)
    {
        IsEnabled = isEnabled;
        Name = element.Attribute("name").Value;
        Label = element.Value;
    }

    /// <summary>
    /// Its signature fits FileSystemWatcher events; it records the time and raises the flag but
    /// reloads nothing itself.
    /// </summary>
    static private void OnRouteFileChanged(object sender, FileSystemEventArgs e)
    {
        lastChangeTime = DateTime.Now;
        changePending = true;
    }

    /// <summary>
    /// Runs lazily, only as the result is enumerated; an empty Legs yields nothing.
    /// </summary>
    public IEnumerable<XElement> ToXmlLegs()
    {
        RouteLeg previous = null;
        foreach (RouteLeg leg in Legs)
        {
            // Each leg is emitted one step late, once the next leg is known, so its bearing and
            // distance can point there. For legs A, B, C: A gets A to B, B gets B to C, and C is
            // emitted after the loop.
            if (previous != null)
            {
                NavPoint fix = previous.Fix;
                XElement element = new XElement("leg", new XAttribute("name", previous.Fix.Name),
                    new XAttribute("position",
                        util.formatLatLon(previous.Fix.Latitude, previous.Fix.Longitude,
                            true)));
                if (fix != null)
                {
                    element.Add(new XAttribute("lat", fix.Latitude));
                    element.Add(new XAttribute("lon", fix.Longitude));
                }

                if (previous != null)
                {
                    double distance = util.distance(
                        previous.Fix.Latitude,
                        previous.Fix.Longitude,
                        leg.Fix.Latitude,
                        leg.Fix.Longitude);
                    double bearing = util.trueBearing(
                        previous.Fix.Latitude,
                        previous.Fix.Longitude,
                        leg.Fix.Latitude,
                        leg.Fix.Longitude);
                    // The true bearing goes through GetDeclinationOnDate at the starting fix
                    // before rounding.
                    bearing = MagneticDeclination.Instance.GetDeclinationOnDate(
                        bearing,
                        previous.Fix.Latitude,
                        previous.Fix.Longitude);

                    // For example, 123.6 rounds to 124 and a distance of 12.345 is written as
                    // "12.3".
                    element.Add(new XAttribute("bearing", (int)Math.Round(bearing)));
                    element.Add(new XAttribute("distance", string.Format("{0:0.0}", distance)));
                }

                yield return element;
            }

            previous = leg;
        }

        // The final leg has no successor, so it gets no bearing or distance attributes.
        if (previous != null)
        {
            NavPoint fix = previous.Fix;
            XElement element = new XElement("leg", new XAttribute("name", previous.Fix.Name),
                new XAttribute("position",
                    util.formatLatLon(previous.Fix.Latitude, previous.Fix.Longitude,
                        true)));
            if (fix != null)
            {
                element.Add(new XAttribute("lat", fix.Latitude));
                element.Add(new XAttribute("lon", fix.Longitude));
            }

            yield return element;
        }
    }
}
