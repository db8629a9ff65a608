/*
 * A parameterless delegate that produces a T, like Func<T> but a separate type.
 */
namespace CduClient
{
    internal delegate T ValueFactory<T>();
}
