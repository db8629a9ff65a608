/*
 * Four checks with upper-case names, IS_TRUE at zero through IS_NOT_NULL at three.
 */
namespace Dispatch
{
    internal enum ValueCheck
    {
        IS_TRUE = 0,
        IS_FALSE = 1,
        IS_NULL = 2,
        IS_NOT_NULL = 3,
    }
}
