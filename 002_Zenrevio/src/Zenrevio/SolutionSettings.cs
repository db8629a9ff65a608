/*
 * Allocates a displayOption array of the given length, with default elements.
 */
using System;
using ObdeTro;

namespace ZenreVio
{
    internal sealed class SolutionSettings
    {

        internal static displayOption[] DisableDisk(Int32 parentVersion)
        {
            return new displayOption[parentVersion];
        }
    }
}
