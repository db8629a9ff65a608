/*
 * Holds a Rijndael key and IV for string processing, and lets the IV be set from Base64 text.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace FlightSimInterop;

internal partial class SymmetricCipher : IStringProcessor
{
	private readonly SettingsStore _settings;

	private RijndaelManaged _rijndael;

	private byte[] _key;

	private byte[] _iv;

	public byte[] Key
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _key;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_key = value;
		}
	}

	public byte[] IV
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _iv;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_iv = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public void SetIvBase64(string base64)
	{
		// A malformed string makes Convert.FromBase64String throw a FormatException, and the
		// previous IV is kept.
		IV = Convert.FromBase64String(base64);
	}

	/// <summary>
	/// This constructor only stores the settings, so the Rijndael instance stays null.
	/// </summary>
	public SymmetricCipher(SettingsStore settings)
	{
		_settings = settings;
	}

	/// <summary>
	/// This constructor only creates a Rijndael instance in CBC mode, so the settings stay null.
	/// </summary>
	public SymmetricCipher()
	{
		_rijndael = new RijndaelManaged
		{
			Mode = CipherMode.CBC
		};
	}
}
