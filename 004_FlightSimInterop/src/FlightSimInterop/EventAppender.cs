/*
 * Forwards appending, transforming and activating of log events to delegates that Module1.Invoke
 * returns for numeric keys. Each result is cast to a private delegate type that receives this
 * appender as its first argument.
 */
using System.Collections;

namespace FlightSimInterop;

internal sealed class EventAppender : AppenderBase
{
	private delegate void AppendHandler(EventAppender appender, LogEvent logEvent);

	private delegate LogEvent TransformHandler(EventAppender appender, RawEvent rawEvent);

	private delegate void ActivateHandler(EventAppender appender);

	private LogEvent[] _events;

	private Hashtable _eventTable = new Hashtable();

	public void AppendEvent(LogEvent logEvent)
	{
		// The cast fails with InvalidCastException if the returned object doesn't match
		// AppendHandler.
		try
		{
			((AppendHandler)Module1.Invoke.Invoke(1609))(this, logEvent);
		}
		catch
		{
			// A bare throw rethrows the original exception with its stack trace intact.
			throw;
		}
	}

	public LogEvent TransformEvent(RawEvent rawEvent)
	{
		try
		{
			return ((TransformHandler)Module1.Invoke.Invoke(1610))(this, rawEvent);
		}
		catch
		{
			throw;
		}
	}

	public void ActivateOptions()
	{
		try
		{
			((ActivateHandler)Module1.Invoke.Invoke(1611))(this);
		}
		catch
		{
			throw;
		}
	}
}
