/*
 * Bit flags for camera view kinds, combinable with bitwise OR.
 */
using System;

namespace App.Sequences
{
    [Flags]
    internal enum CameraViewFlags
    {
        COCKPIT_2D = 1,
        COCKPIT_VIRTUAL = 2,
        ORTHOGONAL = 4,
    }
}
