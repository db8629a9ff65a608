/*
 * Turns any object value into its string form through one method.
 */
namespace AircraftSystems
{
	internal interface IValueFormatter
	{
		string FormatValue(object value);
	}
}
