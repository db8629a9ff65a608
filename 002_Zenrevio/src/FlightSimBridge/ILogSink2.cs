/*
 * Logs under a source name either a text message or an Exception.
 */
using System;

namespace FlightSimBridge
{
	internal interface ILogSink2
	{
		void LogMessage(string source, string message);

		void LogMessage(string source, Exception exception);
	}
}
