/*
 * Sealed ResourceGuard subtype that always passes true to its base constructor.
 */
using System.Runtime.CompilerServices;

namespace Gauges
{
    internal sealed class OwnedResourceGuard : ResourceGuard
    {
        public OwnedResourceGuard() : base(true)
        {
        }
    }
}
