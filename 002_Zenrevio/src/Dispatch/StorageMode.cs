/*
 * Storage modes Store, Fast and Slow, valued 0, 1 and 2; Store is the default.
 */
namespace Dispatch
{
    enum StorageMode
    {
        Store,
        Fast,
        Slow,
    }
}
