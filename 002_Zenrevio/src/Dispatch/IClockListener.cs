/*
 * Listener that receives a tick count as a signed 64-bit value through OnTick.
 */
using System;

namespace Dispatch
{
    interface IClockListener
    {
        void OnTick(Int64 ticks);
    }
}
