/*
 * Flags in which None is zero and All equals Objects | Arrays, which is 3.
 */
namespace FlightSimInterop
{
    using System;

    [Flags]
    public enum ObjectArrayFlags
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        All = 3
    }
}
