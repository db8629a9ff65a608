/*
 * As flags, IgnoreAndPopulate (3) equals Ignore | Populate, while Include is zero with no bits
 * set.
 */
using System;

namespace Dispatch
{
    [Flags]
    internal enum PopulationMode
    {
        Include = 0,
        Ignore = 1,
        Populate = 2,
        IgnoreAndPopulate = 3,
    }
}
