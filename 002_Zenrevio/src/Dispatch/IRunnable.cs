/*
 * Lifecycle contract with Start and Stop, both taking no arguments and returning nothing.
 */
namespace Dispatch
{
    public interface IRunnable
    {
        void Start();
        void Stop();
    }
}
