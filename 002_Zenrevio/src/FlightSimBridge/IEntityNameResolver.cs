/*
 * Maps a GlobalEntityId to a name string through one lookup method.
 */
using BeldaLor;

namespace FlightSimBridge
{
    public interface IEntityNameResolver
    {
        string ResolveName(GlobalEntityId id);
    }
}
