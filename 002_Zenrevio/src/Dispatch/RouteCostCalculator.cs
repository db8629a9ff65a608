/*
 * Keeps a fixed array of route items and answers cost and value queries by casting the object that
 * Module1.Invoke.Invoke returns for a numeric key to a matching private delegate type. Each call
 * passes the calculator itself as the delegate's first argument, along with the query's inputs.
 */
using System.Collections.Generic;
using System.Linq;

namespace Dispatch
{
    class RouteCostCalculator
    {
        public RouteCostCalculator(IEnumerable<BeldaLor.RouteItem> routeItems)
        {
            // ToArray enumerates the input once into a new array, so a lazy sequence is not re-run
            // per query; a null argument throws here.
            mRouteItems = routeItems.ToArray();
        }


        private double ComputeLegCost(double x, double y, BeldaLor.RouteItem routeItem, double referenceX, double referenceY, out bool found) {
            try { return ((LegCostFunction)Module1.Invoke.Invoke(3377)).Invoke(this, x, y, routeItem, referenceX, referenceY, out found); } catch { throw; }
        }
        
        private double ComputeTurnCost(double x, double y, BeldaLor.RouteItem routeItem, double referenceX, double referenceY, out bool found) {
            try { return ((TurnCostFunction)Module1.Invoke.Invoke(3378)).Invoke(this, x, y, routeItem, referenceX, referenceY, out found); } catch { throw; }
        }


        /// <summary>
        /// The nullable result lets the delegate report no value instead of a number.
        /// </summary>
        public double? EstimateRouteValue(double x, double y) {
            try { return ((RouteValueFunction)Module1.Invoke.Invoke(3379)).Invoke(this, x, y); } catch { throw; }

        }

        
        private BeldaLor.RouteItem[] mRouteItems;

        /// <summary>
        /// The explicit calculator parameter is how each delegate receives this from its forwarding
        /// method.
        /// </summary>
        private delegate double LegCostFunction(RouteCostCalculator calculator, double x, double y, BeldaLor.RouteItem routeItem, double referenceX, double referenceY, out bool found);
        private delegate double TurnCostFunction(RouteCostCalculator calculator, double x, double y, BeldaLor.RouteItem routeItem, double referenceX, double referenceY, out bool found);
        private delegate double? RouteValueFunction(RouteCostCalculator calculator, double x, double y);
    }
}
