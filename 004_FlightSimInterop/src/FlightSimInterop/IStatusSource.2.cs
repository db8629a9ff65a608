/*
 * Status provider where IsAvailable answers whether it can report and GetStatus returns a
 * StatusReport.
 */
namespace FlightSimInterop
{
	internal interface IStatusSource
	{
		bool IsAvailable();
		StatusReport GetStatus();
	}
}
