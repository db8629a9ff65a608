/*
 * Names five zip encryption algorithms, with None as zero.
 */
namespace FlightSimInterop
{
    internal enum ZipEncryptionAlgorithm
    {
        None = 0,
        PkzipWeak = 1,
        WinZipAes128 = 2,
        WinZipAes256 = 3,
        Unsupported = 4
    }
}
