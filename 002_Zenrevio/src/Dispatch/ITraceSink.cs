/*
 * Receives trace messages together with a TraceLevel and an exception argument.
 */
using System;
using System.Diagnostics;

namespace Dispatch
{
	public interface ITraceSink
	{
		void WriteTrace(TraceLevel level, string message, Exception exception);
	}
}
