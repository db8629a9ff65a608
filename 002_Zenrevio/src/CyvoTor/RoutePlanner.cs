using System;
using System.Collections.Generic;
using System.Linq;

namespace CyvoTor
{
    /// <summary>
    /// Plans a route between two airports: the departure procedure's fixes, then the arrival
    /// procedure's fixes, joined direct (no airway search: the navigation database finds an airway
    /// by its name only).
    /// </summary>
    public static class RoutePlanner
    {
        public class Route
        {
            /// <summary>One fix of the route: the database waypoint (its place in the waypoint list) and how it is reached.</summary>
            public class Leg
            {
                public readonly int waypoint;
                public readonly string airway;
                /// <summary>True for a fix of the departure or arrival procedure.</summary>
                public bool procedure;

                public Leg(int waypoint, string airway)
                {
                    this.waypoint = waypoint;
                    this.airway = airway;
                }
            }

            public string startIcao;
            public string endIcao;
            public TermProc departure;
            public TermProc arrival;
            public string departureRunwayID;
            internal readonly List<Leg> legs = new List<Leg>();

            /// <summary>The fixes in order; enrouteOnly leaves out those of the procedures.</summary>
            public IEnumerable<Leg> getLegs(bool enrouteOnly)
            {
                return enrouteOnly ? legs.Where(l => !l.procedure) : legs;
            }

            /// <summary>The route as company route text: origin, fixes joined by airway or DCT, destination.</summary>
            public string companyRoute()
            {
                var parts = new List<string> { startIcao };
                bool first = true;
                foreach (Leg leg in getLegs(true))
                {
                    Waypoint waypoint = DataBase.instance.getWaypoint(leg.waypoint);
                    if (waypoint == null)
                        continue;
                    if (!first)
                        parts.Add(leg.airway ?? "DCT");
                    parts.Add(waypoint.name);
                    first = false;
                }
                if (first)
                    parts.Add("DCT");
                parts.Add(endIcao);
                return string.Join(" ", parts);
            }

            public override string ToString()
            {
                var parts = new List<string> { startIcao };
                if (departure != null)
                    parts.Add(departure.name);
                parts.AddRange(getLegs(true).Select(l => DataBase.instance.getWaypoint(l.waypoint)).Where(w => w != null).Select(w => w.name));
                if (arrival != null)
                    parts.Add(arrival.name);
                parts.Add(endIcao);
                return string.Join(" ", parts);
            }
        }

        /// <summary>
        /// The route from departure to destination by the procedures of the given ids (null or
        /// empty for none); null, with error set, when a procedure is unknown.
        /// </summary>
        public static Route plan(Airport departure, Airport destination, string arrival, string sid, ref string error, bool highAirways)
        {
            var route = new Route { startIcao = departure.icao, endIcao = destination.icao };
            if (!string.IsNullOrEmpty(sid))
            {
                route.departure = DataBase.instance.getTermProcById(sid);
                if (route.departure == null)
                {
                    error = "unknown departure " + sid;
                    return null;
                }
                route.departureRunwayID = route.departure.rwyID;
            }
            if (!string.IsNullOrEmpty(arrival))
            {
                route.arrival = DataBase.instance.getTermProcById(arrival);
                if (route.arrival == null)
                {
                    error = "unknown arrival " + arrival;
                    return null;
                }
            }
            addProcedure(route, route.departure);
            addProcedure(route, route.arrival);
            return route;
        }

        private static void addProcedure(Route route, TermProc procedure)
        {
            if (procedure == null)
                return;
            foreach (Leg leg in DataBase.instance.getProcedureLegs(procedure, null, null).Where(l => l.waypoint != null))
                route.legs.Add(new Route.Leg(leg.waypoint.id, procedure.name) { procedure = true });
        }
    }
}
