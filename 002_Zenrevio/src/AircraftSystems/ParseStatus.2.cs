/*
 * Parser outcomes; the default value 0 is NeedMoreData, and DataTooBig is 3.
 */
namespace AircraftSystems
{
	internal enum ParseStatus
	{
		NeedMoreData,
		Done,
		Invalid,
		DataTooBig
	}
}
