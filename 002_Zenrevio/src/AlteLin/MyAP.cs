/*
 * Declares observable message handlers for navigation data, routes and aircraft, plus a subscriber
 * wired to failure events. The nav-aid handler carries a category enum with a display-name table
 * and starts with an empty pending map. The route handler reports priority 100 and keeps per-item
 * timestamp and index maps.
 */
namespace AlteLin
{
    using System;

    using System.Collections.Generic;

    public class NavAidMessageHandler : ObservableElement
    {
        public enum NavDataCategory { VOR, NDB, ILS, Airports, Airway_Low, Airway_High, Fix, Airspace, Route, Aircraft }
    /// <summary>
    /// Aircraft has no entry here, so looking it up with the indexer throws KeyNotFoundException;
    /// TryGetValue avoids that. The two airway categories display as "Airway (lo)" and "Airway
    /// (hi)".
    /// </summary>
    public static Dictionary<NavDataCategory, string> CategoryNames 
            = new Dictionary<NavDataCategory, string>()
            {
               {NavAidMessageHandler.NavDataCategory.VOR, "VOR" },
               {NavAidMessageHandler.NavDataCategory.NDB, "NDB" },
               {NavAidMessageHandler.NavDataCategory.ILS, "ILS" },
               {NavAidMessageHandler.NavDataCategory.Airports, "Airports" },
               {NavAidMessageHandler.NavDataCategory.Airway_Low, "Airway (lo)" },
               {NavAidMessageHandler.NavDataCategory.Airway_High, "Airway (hi)" },
               {NavAidMessageHandler.NavDataCategory.Fix, "Fix" },
               {NavAidMessageHandler.NavDataCategory.Airspace, "Airspace" },
               {NavAidMessageHandler.NavDataCategory.Route, "Route" }
            };

        public NavAidMessageHandler()
        {
            // Assigns the inherited pending map a fresh empty dictionary keyed by change message.
            pendingByMessage = new Dictionary<ChangeArgs, ConditionInfo>();

        }
    }

    public class RouteMessageHandler : ObservableElement
    {
        private bool pending;

        public override int Priority => 100;

        private Dictionary<IXmlConfigurable, DateTime> lastSeen = new Dictionary<IXmlConfigurable, DateTime>();
        private Dictionary<ChangeArgs, int[]> indicesByItem = new Dictionary<ChangeArgs, int[]>();

        public RouteMessageHandler()
        {
        }
    }

    public class AircraftMessageHandler : ObservableElement
    {
        public AircraftMessageHandler()
        {
        }
    }

    public partial class NavDataSubscriber : ObservableElement
    {
        public NavDataSubscriber()
        {
            // Every construction attaches all three handlers, so each instance gets change,
            // removal and addition notifications from FailureSet.
            FailureSet.FailureChanged += new FailureSet.FailureHandler(OnFailureChanged);
            FailureSet.FailureRemoved += new FailureSet.FailureHandler(OnFailureRemoved);
            FailureSet.FailureAdded += new FailureSet.FailureHandler(OnFailureAdded);
        }
    }
}
