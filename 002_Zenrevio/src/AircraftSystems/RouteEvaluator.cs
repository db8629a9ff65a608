/*
 * Copies the given route items into a private array once, when the evaluator is constructed.
 */
using System.Collections.Generic;
using System.Linq;
using BeldaLor;

namespace AircraftSystems;

internal class RouteEvaluator
{
	private RouteItem[] routeItems;

	public RouteEvaluator(IEnumerable<RouteItem> items)
	{
		routeItems = items.ToArray();
	}
}
