/*
 * Shares one writable static VNAVOP slot, at its default until assigned.
 */
using ObdeTro;

namespace ZenreVio
{
    sealed class Deployment
    {
        internal static VNAVOP parentVersion;
    }
}
