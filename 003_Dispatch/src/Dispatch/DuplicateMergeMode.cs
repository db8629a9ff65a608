/*
 * Marked Flags, yet only Ignore (zero) and Merge (one) are defined.
 */
using System;

namespace Dispatch
{
    [Flags]
    internal enum DuplicateMergeMode
    {
        Ignore = 0,
        Merge = 1,
    }
}
