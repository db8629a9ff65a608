/*
 * Allocates a SolutionHelper array of the given length; a negative length throws.
 */
using ZenreVio;

namespace ZenreVio
{
    internal sealed class VectorSet
    {
        internal static SolutionHelper[] DisableDisk(int parentVersion)
        {
            return new SolutionHelper[parentVersion];
        }
    }
}
