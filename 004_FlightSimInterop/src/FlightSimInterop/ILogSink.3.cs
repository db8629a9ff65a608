/*
 * Log target that takes a source name together with either a text message or an exception.
 */
using System;
namespace FlightSimInterop
{
	internal interface ILogSink
	{
		void Write(string source, string message);
		void Write(string source, Exception exception);
	}
}
