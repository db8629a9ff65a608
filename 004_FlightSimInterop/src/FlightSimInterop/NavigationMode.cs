/*
 * Route guidance modes with NONE at 0; ExtendedRecord stores one in its Footer field.
 */
namespace FlightSimInterop;

internal enum NavigationMode
{
	NONE,
	OWNNAV,
	VECTORS_ROUTE,
	VECTORS_INTERCEPT_LEFT,
	VECTORS_INTERCEPT_RIGHT
}
