/*
 * Generic Resolve returns a value of a caller-chosen type T from a ResolveContext.
 */
namespace FlightSimInterop
{
    internal interface IValueResolver
    {
        T Resolve<T>(ResolveContext context);
    }
}
