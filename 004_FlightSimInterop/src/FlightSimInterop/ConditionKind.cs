/*
 * Four condition tests; IS_TRUE is 0, so a zeroed value means IS_TRUE.
 */
namespace FlightSimInterop
{
    internal enum ConditionKind
    {
        IS_FALSE = 1,
        IS_NOT_NULL = 3,
        IS_NULL = 2,
        IS_TRUE = 0
    }
}
