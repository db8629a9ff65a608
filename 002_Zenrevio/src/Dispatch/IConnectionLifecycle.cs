/*
 * Connection lifecycle: callers can ask whether it is open, or start it.
 */
namespace Dispatch
{
	public interface IConnectionLifecycle
	{
		bool IsOpen();

		void Start();
	}
}
