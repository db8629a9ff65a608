/*
 * Five encryption kinds: none, weak PKZIP, WinZip AES-128, WinZip AES-256, or unsupported.
 */
namespace AlteLin
{
    enum EncryptionAlgorithm
    {
        None = 0,
        PkzipWeak = 1,
        WinZipAes128 = 2,
        WinZipAes256 = 3,
        Unsupported = 4
    }
}
