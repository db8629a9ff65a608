/*
 * Declares one parameterless Initialize method.
 */
namespace Dispatch
{
    public interface IRefreshable2
    {
		void Initialize();
    }
}
