/*
 * Processes one RequestMessage per call and returns nothing to the caller.
 */
namespace AircraftSystems
{
	public interface IRequestHandler
	{
		void Handle(RequestMessage message);
	}
}
