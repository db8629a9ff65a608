/*
 * Settings scopes with explicit values from THEME at 0 to GLOBAL.
 */
namespace FlightSimBridge;

internal enum SettingsScope 
{
  THEME = 0,
  RWW = 1,
  CUSTOM = 2,
  GLOBAL = 3
}
