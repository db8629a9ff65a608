/*
 * Receives the simulator's attitude-freeze flag, described as Bool, in one packed 32-bit integer
 * field.
 */
using System;
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    struct AttitudeFreezeState
    {
        [DataDescription("IS ATTITUDE FREEZE ON", "Bool")]
        public Int32 Enabled;
    }
}
