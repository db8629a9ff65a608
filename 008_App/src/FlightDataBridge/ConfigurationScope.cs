/*
 * Scopes a configuration can apply to, with fixed values 0 through 3.
 */
namespace FlightDataBridge;

internal enum ConfigurationScope
{
	THEME = 0,
	RWW = 1,
	CUSTOM = 2,
	GLOBAL = 3
}
