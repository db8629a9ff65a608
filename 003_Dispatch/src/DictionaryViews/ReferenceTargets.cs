/*
 * Flags: All is 3, the union of Objects (1) and Arrays (2).
 */
using System;

namespace DictionaryViews
{
    [Flags]
    internal enum ReferenceTargets
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        All = 3,
    }
}
