/*
 * Delegate that takes any number of arguments as a params object array and returns object.
 */
namespace Annotations
{
    internal delegate object DynamicCallback<T0>(params object[] args);
}
