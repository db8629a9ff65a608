/*
 * Incremental parse states, with NeedMoreData as the zero default.
 */
namespace FlightSimInterop
{
	internal enum ParseStatus
	{
		NeedMoreData,
		Done,
		Invalid,
		DataTooBig
	}
}
