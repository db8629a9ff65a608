/*
 * Three states of a check; with no explicit values they number 0, 1 and 2, so PENDING is the
 * default.
 */
namespace FlightDataBridge;

internal enum CheckStatus
{
	PENDING,
	PASSED,
	FAILED
}
