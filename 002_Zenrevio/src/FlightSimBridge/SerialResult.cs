/*
 * Three result codes: Success is 0, Failed 1, NotASerial 2.
 */
namespace FlightSimBridge
{
	internal enum SerialResult
	{
		Success,
		Failed,
		NotASerial
	}
}
