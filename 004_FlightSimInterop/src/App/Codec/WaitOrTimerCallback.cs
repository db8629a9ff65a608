/*
 * Callback that receives an IntPtr parameter and an Int32 TimerOrWaitFired value.
 */
using System;
namespace App.Codec
{
    delegate void WaitOrTimerCallback(
        IntPtr lpParameter,
        Int32 TimerOrWaitFired
    );
}
