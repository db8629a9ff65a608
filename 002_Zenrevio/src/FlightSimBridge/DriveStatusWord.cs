using System;
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
    /// <summary>
    /// Drive Status Word Bits that Describe the Drive State.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Size = 22)]
    public struct DriveStatusWord
    {
        /// <summary>
        /// Status header
        /// </summary>
        [FieldOffset(0)]
        private StatusHeader head;

        /// <summary>
        /// RTSO Ready to Switch On
        /// </summary>
        [FieldOffset(6)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Ready_to_switch_on;

        /// <summary>
        /// SO Switched On
        /// </summary>
        [FieldOffset(7)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Switched_on;

        /// <summary>
        /// OE Operation Enabled
        /// </summary>
        [FieldOffset(8)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Operation_enabled;

        /// <summary>
        /// F Fault
        /// </summary>
        [FieldOffset(9)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Fault;

        /// <summary>
        /// VE Voltage Enabled
        /// </summary>
        [FieldOffset(10)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Voltage_enabled;

        /// <summary>
        /// QS Quick Stop
        /// </summary>
        [FieldOffset(11)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Quick_stop;

        /// <summary>
        /// SOD Switch On Disabled
        /// </summary>
        [FieldOffset(12)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Switch_on_disabled;

        /// <summary>
        /// W Warning
        /// </summary>
        [FieldOffset(13)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Warning;

        /// <summary>
        /// Manufacturer Specific
        /// </summary>
        [FieldOffset(14)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_specific;

        /// <summary>
        /// Remote Remote
        /// </summary>
        [FieldOffset(15)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Remote;

        /// <summary>
        /// TR Target Reached
        /// </summary>
        [FieldOffset(16)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Target_reached;

        /// <summary>
        /// Internal Limit Active
        /// </summary>
        [FieldOffset(17)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Internal_Limit_active;

        /// <summary>
        /// Step.ack Setpoint Acknowledge
        /// </summary>
        [FieldOffset(18)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Setpoint_acknowledge;

        /// <summary>
        /// Following Error
        /// </summary>
        [FieldOffset(19)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Following_error;

        /// <summary>
        /// Manufacturer specific
        /// </summary>
        [FieldOffset(20)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_1;

        /// <summary>
        /// Manufacturer specific
        /// </summary>
        [FieldOffset(21)]
        [MarshalAs(UnmanagedType.U1)]
        public bool Manufacturer_Specific_2;
    }
}
