/*
 * Controls an engine by resetting it or setting an integer level.
 */
namespace Dispatch
{
    public interface IEngineControl
    {
        void Reset();

        void SetLevel(int level);
    }
}
