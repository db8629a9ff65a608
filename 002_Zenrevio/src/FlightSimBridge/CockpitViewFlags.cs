/*
 * Cockpit view bit flags with power-of-two values, so COCKPIT_2D combined with ORTHOGONAL is 5.
 */
using System;
using System.Windows.Forms;

namespace FlightSimBridge
{
    [Flags]
    internal enum CockpitViewFlags
    {
        COCKPIT_2D = 1,
        COCKPIT_VIRTUAL = 2,
        ORTHOGONAL = 4
    }
}
