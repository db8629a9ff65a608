/*
 * Declares one readonly static self-typed field, which starts as null.
 */
namespace ZenreVio
{
    sealed class ContextAttribute
    {
        internal readonly static ContextAttribute parentVersion;
    }
}
