/*
 * Takes log4net logging events through DoAppend and is shut down with Close.
 */
using log4net.Core;

namespace AircraftSystems
{
	internal interface IAppender
	{
		void Close();

		void DoAppend(LoggingEvent p0);
	}
}
