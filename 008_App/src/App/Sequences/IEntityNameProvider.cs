/*
 * Looks up a name string for a global entity id.
 */
namespace App.Sequences
{
    internal interface IEntityNameProvider
    {
        string GetName(BeldaLor.GlobalEntityId id);
    }
}
