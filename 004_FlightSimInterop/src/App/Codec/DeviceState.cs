/*
 * Pairs an integer id with an input report read from a device.
 */
using System.Runtime.InteropServices;
namespace App.Codec
{
    struct DeviceState
    {
        public int
        Id;
        public InputReport
        Report;
    }
    /// <summary>
    /// One-byte packing puts the fields back to back: four ushorts, three shorts, two bytes and
    /// three ushorts make 22 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct InputReport
    {
        public ushort
        Buttons;
        public ushort
        Switches;
        public ushort
        Encoders;
        public ushort
        Status;
        public short
        AxisX;
        public short
        AxisY;
        public short
        AxisZ;
        public byte
        Throttle;
        public byte
        Mode;
        public ushort
        Counter1;
        public ushort
        Counter2;
        public ushort
        Counter3;
    }
}
