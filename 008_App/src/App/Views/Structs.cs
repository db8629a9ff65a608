/*
 * Defines fixed binary layouts whose byte offsets are set by hand for marshalling to and from
 * unmanaged memory. Each bool is marshalled as a single byte (U1), so every flag takes exactly one
 * byte at its stated offset. ControlPacket and DriveControlWord both begin with an EffectHeader at
 * offset 0 and place their own data from byte 6. ValuePair uses Pack = 1 instead, so its two
 * fields are packed with no padding between them.
 */
using System;
using System.Runtime.InteropServices;

namespace App.Views
{
    /// <summary>
    /// The eight flags fill bytes 0 to 7. resByte takes byte 8 and resWord takes bytes 9 and 10,
    /// which gives exactly the declared size of 11.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 11)]
    public struct MotionControlFlags
    {
        [FieldOffset(0)]
        [MarshalAs(UnmanagedType.U1)]
        public bool StartSystem;

        [FieldOffset(1)]
        [MarshalAs(UnmanagedType.U1)]
        public bool SetMainReference;

        [FieldOffset(2)]
        [MarshalAs(UnmanagedType.U1)]
        public bool SetTrimReference_Plus;

        [FieldOffset(3)]
        [MarshalAs(UnmanagedType.U1)]
        public bool SetTrimReference_Min;

        [FieldOffset(4)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Reset_Trim;

        [FieldOffset(5)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Shocking;

        [FieldOffset(6)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Reset_Drive;

        [FieldOffset(7)]
        [MarshalAs(UnmanagedType.U1)]
        public bool AutoPilotOn;

        [FieldOffset(8)]
        public byte resByte;

        /// <summary>
        /// Explicit layout allows this two-byte field to start at an odd offset.
        /// </summary>
        [FieldOffset(9)]
        public short resWord;
    }

    /// <summary>
    /// ID takes bytes 6 and 7, which fills the declared size of 8 bytes.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    public struct ControlPacket
    {
        [FieldOffset(0)]
        public EffectHeader head;

        [FieldOffset(6)]
        public short ID;
    }

    /// <summary>
    /// Sixteen one-byte flags fill offsets 6 to 21 after the header, for a total of 22 bytes.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 22)]
    public struct DriveControlWord
    {
        /// <summary>
        /// The header is private, so code outside the struct can set only the flag bytes.
        /// </summary>
        [FieldOffset(0)]
        private EffectHeader head;

        [FieldOffset(6)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Switch_On;

        [FieldOffset(7)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Enable_Voltage;

        [FieldOffset(8)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Quick_Stop;

        [FieldOffset(9)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Enable_operation;

        [FieldOffset(10)]
        [MarshalAs(UnmanagedType.U1)]
        public bool New_Setpoint;

        [FieldOffset(11)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Change_Set_Imediatly;

        [FieldOffset(12)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Abs_Rel;

        [FieldOffset(13)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Fault_Reset;

        [FieldOffset(14)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Stop;

        [FieldOffset(15)]
        [MarshalAs(UnmanagedType.U1)]
        public bool reserved_1;

        [FieldOffset(16)]
        [MarshalAs(UnmanagedType.U1)]
        public bool reserved_2;

        [FieldOffset(17)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_1;

        [FieldOffset(18)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_2;

        [FieldOffset(19)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_3;

        [FieldOffset(20)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_4;

        [FieldOffset(21)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_5;
    }

    /// <summary>
    /// Pack = 1 places Second directly after the last byte of First, with no alignment gap.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ValuePair
    {
        public AtcParameterType First;
        public ValueUnion Second;
    }
}
