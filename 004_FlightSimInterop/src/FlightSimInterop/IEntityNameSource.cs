/*
 * Declares a lookup that returns a string name for a BeldaLor.GlobalEntityId.
 */
namespace FlightSimInterop
{
    internal interface IEntityNameSource
    {
        string GetEntityName(BeldaLor.GlobalEntityId entityId);
    }
}
