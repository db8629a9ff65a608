/*
 * Combinable type-name options; All is Objects plus Arrays, which is 3, while Auto is a separate
 * bit.
 */
using System;
namespace App.Sequences
{
    [Flags]
    internal enum TypeNameHandling
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        All = Objects | Arrays,
        Auto = 4
    }
}
