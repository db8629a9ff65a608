/*
 * Three-way answer state. NO is 0 and so the default, and ExtendedRecord stores one in its Answer
 * field.
 */
namespace FlightSimInterop;

internal enum Confirmation
{
	NO,
	REQUEST,
	YES
}
