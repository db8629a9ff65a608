/*
 * Looks up a string name for a given global entity id.
 */
namespace Aircraft_Systems
{
    interface IEntityNameResolver
    {
        string GetEntityName(BeldaLor.GlobalEntityId entityId);
    }
}
