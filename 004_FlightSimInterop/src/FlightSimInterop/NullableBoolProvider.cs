/*
 * Parameterless delegate returning a nullable bool: true, false or null.
 */
namespace FlightSimInterop {
  internal delegate bool? NullableBoolProvider();
}
