/*
 * Declares one static readonly self-typed field that has no initializer, so it is null.
 */
namespace ZenreVio
{
    sealed class ContextResolver
    {
        internal readonly static ContextResolver parentVersion;
    }
}
