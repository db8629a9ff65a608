/*
 * Keeps a fixed array of route items and offers calculations whose work is done by delegates
 * looked up at call time. Each method asks Module1.Invoke for an object by a fixed integer key,
 * casts it to the matching private delegate type declared below, and calls it with this instance
 * first, so the target can read the stored items.
 */
using System.Collections.Generic;
using System.Linq;

namespace AircraftSystems
{
    internal class RouteSegmentCalculator
    {
        private BeldaLor.RouteItem[] routeItems;

        /// <summary>
        /// ToArray enumerates items once here, so later additions to or removals from the source
        /// sequence are not seen.
        /// </summary>
        public RouteSegmentCalculator(IEnumerable<BeldaLor.RouteItem> items) => routeItems = items.ToArray();

        private double SolveSegment(double first, double second, BeldaLor.RouteItem item, double third, double fourth, out bool solved)
        {
            try
            {
                // If the looked-up object is not a SegmentSolver, the cast throws
                // InvalidCastException before solved is assigned.
                return ((SegmentSolver)Module1.Invoke.Invoke(3343)).Invoke(this, first, second, item, third, fourth, out solved);
            }
            catch
            {
                throw;
            }
        }

        private double SolveAltSegment(double first, double second, BeldaLor.RouteItem item, double third, double fourth, out bool solved)
        {
            try
            {
                return ((AltSegmentSolver)Module1.Invoke.Invoke(3344)).Invoke(this, first, second, item, third, fourth, out solved);
            }
            catch
            {
                throw;
            }
        }

        public double? ComputeNullableValue(double first, double second)
        {
            try
            {
                // A null result from the delegate is returned unchanged to the caller.
                return ((ValueSolver)Module1.Invoke.Invoke(3345)).Invoke(this, first, second);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The calculator is an explicit first parameter because the looked-up target is handed the
        /// instance rather than bound to it.
        /// </summary>
        private delegate double SegmentSolver(RouteSegmentCalculator calculator, double first, double second, BeldaLor.RouteItem item, double third, double fourth, out bool solved);
        private delegate double AltSegmentSolver(RouteSegmentCalculator calculator, double first, double second, BeldaLor.RouteItem item, double third, double fourth, out bool solved);
        private delegate double? ValueSolver(RouteSegmentCalculator calculator, double first, double second);
    }
}
