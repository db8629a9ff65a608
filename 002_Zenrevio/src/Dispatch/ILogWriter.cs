/*
 * Writes a log entry from a source with either a text message or an exception.
 */
using System;
using log4net.Core;

namespace Dispatch
{
	internal interface ILogWriter
	{
		void WriteLog(string source, string message);
		void WriteLog(string source, Exception exception);
	}
}
