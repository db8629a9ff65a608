/*
 * Logging contract with a method per severity plus Log, which takes the LogLevel as an argument;
 * every method takes a format string and params arguments.
 */
using System;

namespace AircraftSystems
{
	internal interface ILogWriter
	{
		void Debug(string format, params object[] args);

		void Debug(Exception exception, string format, params object[] args);

		/// <summary>
		/// Info and Warn have no exception overload, unlike Debug, Error, Fatal and Log.
		/// </summary>
		void Info(string format, params object[] args);

		void Warn(string format, params object[] args);

		void Error(string format, params object[] args);

		void Error(Exception exception, string format, params object[] args);

		void Fatal(string format, params object[] args);

		void Fatal(Exception exception, string format, params object[] args);

		void Log(LogLevel level, string format, params object[] args);

		void Log(LogLevel level, Exception exception, string format, params object[] args);
	}
}
