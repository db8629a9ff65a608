/*
 * Callback receiving a source object, a key and the value involved.
 */
namespace FlightSimInterop
{
#pragma warning disable 1591
#pragma warning disable 67
#pragma warning disable 109

    internal delegate void ValueChangedHandler(object o, string key, object value);
}
