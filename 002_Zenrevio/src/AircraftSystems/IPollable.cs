/*
 * A polled source; CanPoll reports whether Poll may be called.
 */
namespace AircraftSystems
{
	internal interface IPollable
	{
		bool CanPoll();

		void Poll();
	}
}
