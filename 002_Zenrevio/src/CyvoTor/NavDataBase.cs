using System;
using System.Collections.Generic;
using System.Linq;
using BeldaLor;

namespace CyvoTor
{
    /// <summary>
    /// The navigation database the FMS, the CDU pages and the map read: navaids, waypoints,
    /// airways, runways and terminal procedures, with the cycle they are valid for, and the
    /// pilot-defined (private) waypoints made while flying. It holds what is registered in it.
    /// </summary>
    public class DataBase
    {
        public static readonly DataBase instance = new DataBase();

        /// <summary>The AIRAC cycle and the dates of the active and the standby period.</summary>
        public string cycle;
        public string activeDate;
        public string activeDate2;
        public string standByDate;
        public string standByDate2;
        public string startDate;

        private readonly List<Navaid> navaids = new List<Navaid>();
        private readonly List<Waypoint> waypoints = new List<Waypoint>();
        private readonly List<Airway> airways = new List<Airway>();
        private readonly List<MapRunway> runways = new List<MapRunway>();
        private readonly List<TermProc> termProcs = new List<TermProc>();
        private readonly Dictionary<TermProc, List<Leg>> procedureLegs = new Dictionary<TermProc, List<Leg>>();
        private readonly List<PrivateWaypoint> privateWaypoints = new List<PrivateWaypoint>();
        private readonly List<string> summary = new List<string>();

        public IEnumerable<Navaid> getNavaids()
        {
            return navaids;
        }

        public IEnumerable<Waypoint> getWaypoints()
        {
            return waypoints;
        }

        /// <summary>The navaid of a waypoint's navaidId (its place in the navaid list), or null.</summary>
        public Navaid getNavaid(int id)
        {
            return id >= 0 && id < navaids.Count ? navaids[id] : null;
        }

        /// <summary>The waypoints of an ident; with includePrivate the pilot-defined ones too.</summary>
        public Waypoint[] getWaypoint(string ident, bool includePrivate = false)
        {
            IEnumerable<Waypoint> all = includePrivate ? waypoints.Concat(privateWaypoints) : waypoints;
            return all.Where(w => w.name == ident).ToArray();
        }

        /// <summary>The waypoint at a place in the list (a reference kept by number), or null.</summary>
        public Waypoint getWaypoint(int index)
        {
            return index >= 0 && index < waypoints.Count ? waypoints[index] : null;
        }

        public Airway getAirway(string name)
        {
            return airways.FirstOrDefault(a => a.name == name);
        }

        /// <summary>A runway by its database id, as the route keeps it.</summary>
        public MapRunway getRunway(string id)
        {
            return runways.FirstOrDefault(r => r.id.ToString() == id);
        }

        /// <summary>A runway of an airport by its label; extended runways only where allowed.</summary>
        public MapRunway getRunway(string icao, string label, bool extended)
        {
            return runways.FirstOrDefault(r => r.icao == icao && r.label == label);
        }

        /// <summary>The ILS of a runway: the localizer named for it at its airport, or null.</summary>
        public ILS getILS(MapRunway runway)
        {
            return runway == null ? null : navaids.OfType<ILS>().Where(n => n.name == runway.icao + runway.label).FirstOrDefault();
        }

        /// <summary>The nearest ILS on a frequency, or null.</summary>
        public ILS getILSByFreq(double freq, double lat, double lon)
        {
            return navaids.OfType<ILS>().Where(n => Math.Abs(n.freq - freq) < 0.001).OrderBy(n => util.distance(lat, lon, n.lat, n.lon)).FirstOrDefault();
        }

        /// <summary>The navaids by distance from a position, nearest first.</summary>
        public IEnumerable<Navaid> closestNavaid(double lat, double lon)
        {
            return navaids.OrderBy(n => util.distance(lat, lon, n.lat, n.lon));
        }

        /// <summary>The nearest navaid on a frequency, or null.</summary>
        public Navaid closestNavaid(float freq, double lat, double lon)
        {
            return closestNavaid(lat, lon).FirstOrDefault(n => Math.Abs(n.freq - freq) < 0.001);
        }

        public TermProc getTermProcById(string id)
        {
            return termProcs.FirstOrDefault(t => t.id == id);
        }

        /// <summary>The terminal procedures of an airport.</summary>
        public IEnumerable<TermProc> getTermProcsByICAO(string icao)
        {
            return termProcs.Where(t => t.icao == icao);
        }

        /// <summary>The legs the database holds for a procedure (none for an unknown one).</summary>
        public IEnumerable<Leg> getProcedureLegs(TermProc procedure, string transition, string runwayId)
        {
            List<Leg> legs;
            return procedure != null && procedureLegs.TryGetValue(procedure, out legs) ? legs : Enumerable.Empty<Leg>();
        }

        /// <summary>Copies of the legs, so a plan can change them without changing the database's.</summary>
        public IEnumerable<Leg> copyLegs(IEnumerable<Leg> legs)
        {
            return legs.Select(l => l.copy()).ToList();
        }

        /// <summary>The legs of a spliced plan with no two discontinuities in a row.</summary>
        public List<Leg> cleanupLegs(List<Leg> legs)
        {
            List<Leg> result = new List<Leg>();
            foreach (Leg leg in legs)
                if (!(leg.isDiscontinuity && result.Count > 0 && result[result.Count - 1].isDiscontinuity))
                    result.Add(leg);
            return result;
        }

        /// <summary>Makes a runway leg's fix known, so it is found by its ident like the database's waypoints.</summary>
        public void registerRunway(Leg runwayLeg)
        {
            if (runwayLeg.waypoint != null && !waypoints.Contains(runwayLeg.waypoint))
                waypoints.Add(runwayLeg.waypoint);
        }

        public string getTermProcName(string id)
        {
            return getTermProcById(id)?.name;
        }

        public bool hasSummary()
        {
            return summary.Count > 0;
        }

        public string[] getSummary()
        {
            return summary.ToArray();
        }

        /// <summary>Forgets the pilot-defined waypoints.</summary>
        public void resetPrivateWaypoints()
        {
            lock (privateWaypoints)
                privateWaypoints.Clear();
        }

        public int numPrivateWaypoints()
        {
            lock (privateWaypoints)
                return privateWaypoints.Count;
        }

        /// <summary>
        /// A pilot-defined waypoint at a position, kept until the waypoints are reset; one without
        /// a name is named WPT and its number. Gives its name, the label of the leg it is made for.
        /// </summary>
        public string createPrivateWaypoint(double lat, double lon, string name)
        {
            PrivateWaypoint waypoint;
            lock (privateWaypoints)
            {
                waypoint = new PrivateWaypoint(name ?? "WPT" + (privateWaypoints.Count + 1).ToString("00")) { lat = lat, lon = lon };
                privateWaypoints.Add(waypoint);
            }
            return waypoint.name;
        }

        /// <summary>A pilot-defined waypoint given from a fix (its database id), the bearing and the distance.</summary>
        public string createPrivateWaypoint(double lat, double lon, string name, int stationId, double bearing, double distance, bool flag)
        {
            string label = createPrivateWaypoint(lat, lon, name);
            lock (privateWaypoints)
            {
                PrivateWaypoint waypoint = privateWaypoints[privateWaypoints.Count - 1];
                waypoint.refIdent = stationId;
                waypoint.rad = (float)bearing;
                waypoint.dist = (float)distance;
            }
            return label;
        }

        /// <summary>A pilot-defined waypoint of the given name, kept until the waypoints are reset.</summary>
        public PrivateWaypoint createPrivateWaypoint(string name)
        {
            PrivateWaypoint waypoint = new PrivateWaypoint { name = name };
            lock (privateWaypoints)
                privateWaypoints.Add(waypoint);
            return waypoint;
        }
    }
}
