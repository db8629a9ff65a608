/*
 * Kinds of error check; Unspecified is pinned to 0, so it is the enum's default value.
 */
namespace DryIoc
{
    internal enum ErrorCheck
    {
        Unspecified = 0,
        InvalidCondition,
        IsNull,
        IsNotOfType,
        TypeIsNotOfType,
        OperationThrows
    }
}
