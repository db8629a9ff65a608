/*
 * Declares storing and fetching values by key, with both key and value typed as object.
 */
namespace Dispatch
{
    internal interface IValueStore
    {
        void Store(object key, object value);
        object Fetch(object key);
    }
}
