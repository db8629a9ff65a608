/*
 * A flag set in which All combines Objects and Arrays (1 | 2 = 3), and Auto is a separate bit.
 */
namespace AircraftSystems
{
    using System;

    [Flags]
    public enum IncludeOptions
    {
        None = 0x0,
        Objects = 0x1,
        Arrays = 0x2,
        All = 0x3,
        Auto = 0x4,
    }
}
