/*
 * Selects which way a cipher operation runs: encrypt or decrypt.
 */
namespace AircraftSystems
{
	internal enum CipherMode
	{
		Encrypt,
		Decrypt
	}
}
