/*
 * Reports whether it is enabled and hands out an IEventSource.
 */
namespace Dispatch
{
	public interface IStatusProvider
	{
		bool IsEnabled();
		IEventSource GetEventSource();
	}
}
