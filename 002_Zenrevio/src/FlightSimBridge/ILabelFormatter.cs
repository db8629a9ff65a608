/*
 * Formatter that is also a value formatter and factory, turning a LabelContext into a string.
 */
namespace FlightSimBridge
{
	internal interface ILabelFormatter : IValueFormatter, IFactory
	{
		string Format(LabelContext context);
	}
}
