/*
 * 27-byte status image: a header at 0, button bits from 6, two 32-bit positions at 17 and 21, and
 * a 16-bit state at 25–26.
 */
using System;
using System.Runtime.InteropServices;
using FlightSimBridge;

namespace Dispatch
{
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 27)]
    public struct ServoStatus
    {
        [FieldOffset(0)] public StatusHeader head;
        [FieldOffset(6)] public PanelButtonState bits;
        [FieldOffset(17)] public int ABS_Position;
        [FieldOffset(21)] public int Rel_Position;
        [FieldOffset(25)] public ushort Slave_State;
    }
}
