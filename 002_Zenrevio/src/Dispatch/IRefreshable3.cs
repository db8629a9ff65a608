/*
 * Marks an object that can be told to refresh itself.
 */
namespace Dispatch
{
    public interface IRefreshable3
    {
        void Refresh();
    }
}
