/*
 * Flag set of container kinds; All combines Objects and Arrays into 3.
 */
using System;

namespace App.Errors
{
    [Flags]
    internal enum ContainerKinds
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        All = Objects | Arrays
    }
}
