/*
 * Chooses between only adding entries, at 0, and adding or updating, at 1.
 */
namespace FlightSimInterop
{
    internal enum UpsertMode
    {
        AddOnly = 0,
        AddOrUpdate = 1,
    }
}
