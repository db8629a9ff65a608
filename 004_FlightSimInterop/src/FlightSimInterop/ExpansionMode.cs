/*
 * Combinable flags; All (3) equals Objects|Arrays, while Auto (4) is a separate bit.
 */
namespace FlightSimInterop
{
    using System;

    [Flags]
    public enum ExpansionMode
    {
        All = 3,
        Arrays = 2,
        Auto = 4,
        None = 0,
        Objects = 1
    }
}
