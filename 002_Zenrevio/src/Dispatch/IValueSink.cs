/*
 * Receives integer values pushed to it one at a time.
 */
namespace Dispatch
{
    public interface IValueSink
    {
        void Push(int value);
    }
}
