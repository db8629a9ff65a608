/*
 * Callback that receives the source object plus the changed setting's key and value.
 */
namespace AircraftSystems
{
	internal delegate void SettingChangedHandler(object o, string key, object value);
}
