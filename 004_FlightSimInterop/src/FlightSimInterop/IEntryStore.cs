/*
 * Keyed store of StoreEntry items with save, find and clear, plus two Load overloads, one by entry
 * and one by key.
 */
namespace FlightSimInterop
{
    internal interface IEntryStore
    {
        void Save(StoreEntry entry);

        StoreEntry Find(string key);

        void Clear();

        StoreEntry Load(StoreEntry entry);

        StoreEntry Load(string key);
    }
}
