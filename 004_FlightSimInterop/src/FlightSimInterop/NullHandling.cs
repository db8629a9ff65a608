/*
 * Four modes; Default is zero, so an unset value selects Default.
 */
namespace FlightSimInterop;

internal enum NullHandling
{
	Default,
	AllowNull,
	Always,
	DisallowNull
}
