/*
 * Sealed PrimaryFlightDisplay2 subtype that always passes true to its base constructor.
 */
using System.Runtime.CompilerServices;

namespace Gauges
{
    internal sealed class OwnedResourceHandle : PrimaryFlightDisplay2
    {
        public OwnedResourceHandle() : base(true)
        {
        }
    }
}
