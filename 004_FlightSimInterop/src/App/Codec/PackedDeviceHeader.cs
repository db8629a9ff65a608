/*
 * Same fields as DeviceHeader, but one-byte packing gives an 8-byte layout with no padding.
 */
using System.Runtime.InteropServices;
namespace App.Codec
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct PackedDeviceHeader
    {
        public byte
        ReportId;
        public byte
        Command;
        public ushort
        VendorId;
        public ushort
        ProductId;
        public byte
        Version;
        public byte
        Revision;
    }
}
