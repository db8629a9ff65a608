/*
 * Casts an object to Switch; a value of another type throws.
 */
using CyvoTor;

namespace ZenreVio
{
    internal sealed class ViewService
    {
        internal static Switch DisableDisk(object parentVersion)
        {
            return (Switch)parentVersion;
        }
    }
}
