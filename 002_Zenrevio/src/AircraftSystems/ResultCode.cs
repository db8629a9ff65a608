/*
 * Operation result codes in which Success is zero and the two failure kinds follow it.
 */
namespace AircraftSystems
{
	internal enum ResultCode
	{
		Success,								
		Failed,								
		NotASerial,								
	}
}
