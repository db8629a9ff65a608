/*
 * Two-valued public setting; Default is zero, so an unset field selects it.
 */
namespace FlightSimInterop;

public enum ActivationPolicy
{
	Default,
	AllowNonPublicDefaultConstructor
}
