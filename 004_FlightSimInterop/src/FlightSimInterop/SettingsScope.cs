/*
 * Settings scope levels, from THEME at 0 through GLOBAL at 3.
 */
namespace FlightSimInterop;

internal enum SettingsScope
{
	THEME,
	RWW,
	CUSTOM,
	GLOBAL
}
