/*
 * Byte-packed product, vendor and revision numbers, each unsigned 32-bit, twelve bytes in all.
 */
namespace FlightSimBridge
{
    using System;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct DeviceIdentity
    {
        public UInt32 ProductId;
        public UInt32 VendorId;
        public UInt32 RevisionNumber;
    }
}
