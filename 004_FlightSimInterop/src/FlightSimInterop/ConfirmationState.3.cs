/*
 * Three states: NO is zero and the default, REQUEST sits between, YES last.
 */
namespace FlightSimInterop;

internal enum ConfirmationState
{
	NO,
	REQUEST,
	YES
}
