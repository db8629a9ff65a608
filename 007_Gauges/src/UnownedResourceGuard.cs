/*
 * Sealed ResourceGuard subtype that always passes false to its base constructor.
 */
using System.Runtime.CompilerServices;

namespace Gauges
{
    internal sealed class UnownedResourceGuard : ResourceGuard
    {
        public UnownedResourceGuard() : base(false)
        {
        }
    }
}
