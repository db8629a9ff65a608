/*
 * Header of a device report: report id, command, vendor and product ids, version and revision.
 */
namespace App.Codec
{
    struct DeviceHeader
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
