/*
 * Groups zip format constants: record signatures, a flag mask with one bit inside it, and three
 * consecutive extra-field ids.
 */
namespace FlightSimInterop
{
    internal static class ZipSignatures
    {
        public const uint SpanningSignature = 808471376u;
        public const uint Zip64EndOfCentralSignature = 101075792u;
        public const uint Zip64LocatorSignature = 117853008u;
        public const uint EndOfCentralDirSignature = 101010256u;
        public const int LocalHeaderSignature = 67324752;
        public const int DataDescriptorSignature = 134695760;
        /// <summary>
        /// Same value as DataDescriptorSignature, so one switch can't use both as case labels.
        /// </summary>
        public const int ExtraDataDescriptorSignature = 134695760;
        public const int CentralHeaderSignature = 33639248;
        public const int ArchiveFlagsMask = 192;
        /// <summary>
        /// 128 lies inside the 192 mask, so flags &amp; ArchiveFlagsMask yields 0, 64, 128 or 192.
        /// </summary>
        public const int ArchiveFlagsBit = 128;
        public const ushort ExtraFieldIdOne = 26126;
        public const ushort ExtraFieldIdTwo = 26127;
        public const ushort ExtraFieldIdThree = 26128;
    }
}
