/*
 * Single readiness check that returns only true or false.
 */
namespace FlightSimInterop
{
	internal interface IStatusProbe
	{
		bool IsReady();
	}
}
