/*
 * Value type tags: unknown, 64-bit float, 32-bit int or string.
 */
namespace Dispatch
{
    public enum ValueDataType
    {
        Unknown,
        Float64,
        Int32,
        String
    }
}
