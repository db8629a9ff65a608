/*
 * Turns a BeldaLor.GlobalEntityId into a string through one method.
 */
namespace Dispatch
{
    internal interface IEntityNamer
    {
        string GetEntityName(BeldaLor.GlobalEntityId entityId);
    }
}
