/*
 * Pairs ciphertext with the 16-byte IV used to produce it, so both can be carried together and
 * decrypted later.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace FlightSimInterop;

[Serializable]
internal class CipherEnvelope
{
	private byte[] _cipherText;

	private readonly byte[] _iv;

	public byte[] CipherText
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _cipherText;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_cipherText = value;
		}
	}

	public byte[] Iv => _iv;

	public CipherEnvelope()
	{
		// A new envelope gets a fresh IV from a cryptographic random source, so each encryption
		// uses its own IV.
		_iv = new byte[16];
		using (RandomNumberGenerator random = RandomNumberGenerator.Create())
		{
			random.GetBytes(Iv);
		}
	}

	public CipherEnvelope(byte[] iv)
	{
		_iv = iv;
	}
}
