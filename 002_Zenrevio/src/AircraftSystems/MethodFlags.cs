/*
 * Byte-sized method attribute bits that can be combined; None is 0.
 */
using System;

namespace AircraftSystems
{
    [Flags]
    internal enum MethodFlags : byte
    {
        None = 0x0,
        UsesAsyncCompletion = 0x1,
        RepresentsBlockCompletion = 0x2
    }
}
