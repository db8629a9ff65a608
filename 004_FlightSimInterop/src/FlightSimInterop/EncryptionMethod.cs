/*
 * Encryption methods for zip entries, with None at 0 and Unsupported last at 4.
 */
namespace FlightSimInterop;

internal enum EncryptionMethod
{
	None,
	PkzipWeak,
	WinZipAes128,
	WinZipAes256,
	Unsupported
}
