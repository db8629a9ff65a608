/*
 * Route kind with a single member, Rte, at 0.
 */
namespace FlightSimInterop;

internal enum RouteKind
{
	Rte
}
