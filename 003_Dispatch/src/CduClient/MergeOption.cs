/*
 * Marked Flags, but Ignore is 0, so Merge is the only real bit.
 */
using System;

namespace CduClient
{
    [Flags]
    internal enum MergeOption
    {
        Ignore = 0,
        Merge = 1
    }
}
