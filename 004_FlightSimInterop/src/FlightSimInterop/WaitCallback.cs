/*
 * Callback taking a pointer parameter and an int, returning nothing.
 */
using System;

namespace FlightSimInterop;

internal delegate void WaitCallback(IntPtr lpParameter, int TimerOrWaitFired);
