/*
 * Internal enum of three consent modes; OptOut is the zero default.
 */
namespace FlightSimBridge
{
	internal enum ConsentMode
	{
		OptOut,
		OptIn,
		Fields
	}
}
