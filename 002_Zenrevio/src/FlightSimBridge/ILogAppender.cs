/*
 * Appends one log sink, or several at once through a params array.
 */
namespace FlightSimBridge
{
	internal interface ILogAppender
	{
		void Append(ILogEventSink sink);

		void Append(params ILogEventSink[] sinks);
	}
}
