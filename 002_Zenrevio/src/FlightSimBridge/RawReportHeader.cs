/*
 * Record of four header bytes, an 8-byte inline payload, a 32-bit sequence number, and then
 * status, checksum and trailer bytes.
 */
using System.Runtime.InteropServices;

namespace FlightSimBridge
{
    struct RawReportHeader
    {

        public byte ReportIdentifier;

        public byte ReportLength;

        public byte ReportCommand;

        public byte ReportOptions;

        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] ReportPayload;

        /// <summary>
        /// With default packing this int sits at offset 12, right after the 4 + 8 bytes; the three
        /// trailing bytes plus one pad byte make 20 bytes in all.
        /// </summary>
        public int ReportSequence;

        public byte ReportStatus;

        public byte ReportChecksum;

        public byte ReportTrailer;
    }
}
