/*
 * Parse outcome; Success is 0, so default(ParseResult) reads as Success.
 */
namespace FlightSimInterop
{
	internal enum ParseResult
	{
		Success,
		Failed,
		NotASerial
	}
}
