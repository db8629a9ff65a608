/*
 * Logging methods named by level take a format string plus params arguments. Debug, Error and
 * Fatal also accept a leading Exception, while Info and Warn do not. Log takes the level as a
 * LogLevel value.
 */
using System;

namespace FlightSimInterop;

internal interface ILogWriter
{
	void Debug(string p0, params object[] p1);

	void Debug(Exception p0, string p1, params object[] p2);

	void Info(string p0, params object[] p1);

	void Warn(string p0, params object[] p1);

	void Error(string p0, params object[] p1);

	void Error(Exception p0, string p1, params object[] p2);

	void Fatal(string p0, params object[] p1);

	void Fatal(Exception p0, string p1, params object[] p2);

	void Log(LogLevel p0, string p1, params object[] p2);

	void Log(LogLevel p0, Exception p1, string p2, params object[] p3);
}
