/*
 * Generic delegate that takes no arguments and returns a value of type T.
 */
namespace Dispatch
{
    internal delegate T Producer<T>();
}
