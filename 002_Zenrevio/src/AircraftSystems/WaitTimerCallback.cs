/*
 * Declares a callback delegate that takes an IntPtr parameter and an int named TimerOrWaitFired.
 */
using System;

namespace AircraftSystems
{
    internal delegate void WaitTimerCallback(System.IntPtr lpParameter, int TimerOrWaitFired);
}
