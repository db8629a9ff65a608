/*
 * Shares one writable static OutlineStack slot, at its default until set.
 */
namespace ZenreVio
{
    sealed class ContextTable
    {
        internal static OutlineStack parentVersion;
    }
}
