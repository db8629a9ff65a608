/*
 * Single-method contract that answers as a bool whether something is ready.
 */
namespace FlightSimInterop
{
	internal interface IReadyCheck
	{
		bool IsReady();
	}
}
