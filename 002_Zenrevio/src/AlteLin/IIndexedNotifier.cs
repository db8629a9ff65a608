/*
 * Receives a notification that carries only an integer index.
 */
namespace AlteLin
{
    public interface IIndexedNotifier
    {
        void Notify(int index);
    }
}
