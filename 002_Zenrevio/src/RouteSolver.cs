/*
 * Stores the given route items as an array, enumerated once at construction.
 */
using System.Collections.Generic;
using System.Linq;
using BeldaLor;

internal class RouteSolver {
    private BeldaLor.RouteItem[] _routeItemList;
    public RouteSolver(IEnumerable<BeldaLor.RouteItem> routeItems) {
        // ToArray throws ArgumentNullException when routeItems is null.
        _routeItemList = routeItems.ToArray();
    }
}
