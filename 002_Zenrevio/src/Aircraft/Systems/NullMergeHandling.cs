/*
 * Marked [Flags], but Ignore is zero, so Merge is the only bit that can be set.
 */
using System;

namespace Aircraft_Systems
{
    [Flags]
    public enum NullMergeHandling
    {
        Ignore,
        Merge
    }
}
