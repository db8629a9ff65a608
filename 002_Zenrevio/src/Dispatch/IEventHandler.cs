/*
 * Receives simulator events one at a time through a single Handle method.
 */
namespace Dispatch
{
	public interface IEventHandler
	{
		void Handle(SimEvent simEvent);
	}
}
