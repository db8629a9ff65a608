/*
 * Sealed PrimaryFlightDisplay2 subtype that always passes false to its base constructor.
 */
using System.Runtime.CompilerServices;

namespace Gauges
{
    internal sealed class UnownedResourceHandle : PrimaryFlightDisplay2
    {
        public UnownedResourceHandle() : base(false)
        {
        }
    }
}
