/*
 * Registers appenders one at a time or as a params array.
 */
namespace AircraftSystems
{
	internal interface IAppenderRegistry
	{
		void AddAppender(IAppender p0);

		void AddAppender(params IAppender[] p0);
	}
}
