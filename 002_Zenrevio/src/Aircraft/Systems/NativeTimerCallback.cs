/*
 * Delegate for native timer callbacks that takes a context pointer and an int.
 */
using System;

namespace Aircraft_Systems
{
    delegate void NativeTimerCallback(
        IntPtr lpParameter,
        int TimerOrWaitFired);
}
