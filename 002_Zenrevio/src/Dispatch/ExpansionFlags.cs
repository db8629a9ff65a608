/*
 * Flags selecting expansion of objects, arrays, or both (All = 3).
 */
using System;

namespace Dispatch
{
    [Flags]
    public enum ExpansionFlags
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        All = Objects | Arrays
    }
}
