/*
 * Whether an upsert may only add (0) or may also update (1).
 */
namespace FlightSimInterop
{
    internal enum UpsertMode
    {
        AddOnly = 0,
        AddOrUpdate = 1
    }
}
