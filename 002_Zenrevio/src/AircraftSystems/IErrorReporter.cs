/*
 * Reports an error message together with either a details string or an exception.
 */
using System;

namespace AircraftSystems
{
	internal interface IErrorReporter
	{
		void ReportError(string message, string details);

		void ReportError(string message, Exception exception);
	}
}
