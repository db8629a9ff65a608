/*
 * Callback receiving the source object, a setting key and a value.
 */
namespace AircraftSystems
{
    internal delegate void SettingChangedHandler(object o, string key, object value);
}
