/*
 * Combinable view bits with no zero member; COCKPIT_2D|ORTHOGONAL equals 5.
 */
using System;
using System.Reflection.Emit;
using CyvoTor;

namespace Aircraft_Systems
{
    [Flags]
    internal enum ViewTypeFlags
    {
        COCKPIT_2D = 1,
        COCKPIT_VIRTUAL = 2,
        ORTHOGONAL = 4
    }
}
