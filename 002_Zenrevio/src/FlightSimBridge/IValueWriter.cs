/*
 * Contract for writing an object to a text writer using a writer context.
 */
namespace FlightSimBridge
{
	internal interface IValueWriter
	{
		void Write(WriterContext context, object value, System.IO.TextWriter writer);
	}
}
