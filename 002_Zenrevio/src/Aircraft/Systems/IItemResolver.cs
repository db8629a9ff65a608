/*
 * Resolves modules by integer index and reports its own name.
 */
namespace Aircraft_Systems
{
    interface IItemResolver
    {
        ModuleBase GetItem( int index );
        string GetName();
    }
}
