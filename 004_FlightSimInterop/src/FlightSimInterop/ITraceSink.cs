/*
 * Public trace target that takes a System.Diagnostics TraceLevel, a message and an exception.
 */
using System;
using System.Diagnostics;
namespace FlightSimInterop
{
	public interface ITraceSink
	{
		void Trace(TraceLevel level, string message, Exception exception);
	}
}
