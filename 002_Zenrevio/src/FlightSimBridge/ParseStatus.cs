/*
 * Four parse outcomes; NeedMoreData is 0, so it is also the default value of this enum.
 */
namespace FlightSimBridge
{
	internal enum ParseStatus
	{
		NeedMoreData,
		Done,
		Invalid,
		DataTooBig
	}
}
