/*
 * Maps a GlobalEntityId from BeldaLor to a name string.
 */
namespace FlightSimInterop
{
    using BeldaLor;

    internal interface IEntityNameResolver
    {
        string GetEntityName(GlobalEntityId entityId);
    }
}
