/*
 * Three view distances, Near, Center and Far, numbered zero to two.
 */
namespace FlightSimInterop
{
	internal enum ViewDistance
	{
		Near,
		Center,
		Far
	}
}
