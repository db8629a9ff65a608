/*
 * Five encryption choices numbered 0 to 4; None is zero and so the default value.
 */
namespace FlightSimInterop
{
    internal enum EncryptionMethod
    {
        None,
        PkzipWeak,
        WinZipAes128,
        WinZipAes256,
        Unsupported
    }
}
