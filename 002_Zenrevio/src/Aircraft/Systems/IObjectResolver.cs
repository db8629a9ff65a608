/*
 * Resolve returns a value of the caller-chosen type from a ResolveContext.
 */
namespace Aircraft_Systems
{
    internal interface IObjectResolver
    {
        T0 Resolve<T0>(ResolveContext p0);
    }
}
