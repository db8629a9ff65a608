/*
 * Radio navaid kinds, from VOR at 0 through ILS at 3.
 */
namespace FlightSimInterop;

internal enum NavaidType
{
	VOR,
	ADF,
	Locator,
	ILS
}
