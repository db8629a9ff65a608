/*
 * Major, minor and revision bytes, followed by an eight-byte reserved array marshalled inline.
 */
namespace FlightSimBridge
{
    using System.Runtime.InteropServices;

    internal struct DeviceInfo
    {
        public byte Major;
        public byte Minor;
        public byte Revision;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] Reserved;
    }
}
