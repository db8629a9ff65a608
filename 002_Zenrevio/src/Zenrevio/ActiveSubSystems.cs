using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenreVio
{
    /// <summary>
    /// The subsystems the CDU clients report active, by their session. A session's report stands
    /// until it reports again; like the client sessions of ProcessLayout, it expires once ten
    /// seconds pass with no report.
    /// </summary>
    internal static class ActiveSubSystems
    {
        private static readonly Dictionary<string, string[]> systems = new Dictionary<string, string[]>();
        private static readonly Dictionary<string, DateTime> lastSeen = new Dictionary<string, DateTime>();

        public static void register(string session, string[] active)
        {
            lock (systems)
            {
                systems[session] = active ?? new string[0];
                lastSeen[session] = DateTime.Now;
            }
        }

        /// <summary>Whether any client reports the subsystem active.</summary>
        public static bool isActive(string system)
        {
            lock (systems)
                return systems.Values.Any(s => s.Contains(system));
        }

        /// <summary>Drops the reports of sessions that stopped reporting.</summary>
        public static void processSlow()
        {
            lock (systems)
                foreach (string session in lastSeen.Where(e => e.Value.AddSeconds(10).CompareTo(DateTime.Now) < 0).Select(e => e.Key).ToArray())
                {
                    systems.Remove(session);
                    lastSeen.Remove(session);
                }
        }
    }
}
