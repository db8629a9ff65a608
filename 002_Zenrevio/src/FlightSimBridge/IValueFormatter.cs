/*
 * Turns any object value into its string form for display output.
 */
namespace FlightSimBridge;

internal interface IValueFormatter
{
  string Format(object value);
}
