/*
 * Encrypts a class instance into a CipherEnvelope and restores it again. Encrypt serializes the
 * value to bytes, runs them through an AES encryptor that CreateAes builds with the envelope's new
 * random IV, and stores the output. Decrypt reverses these steps with the envelope's IV.
 */
using System.IO;
using System.Security.Cryptography;

namespace FlightSimInterop;

internal partial class ObjectEncryptor
{
	private readonly string _password;

	public ObjectEncryptor(string password)
	{
		_password = password;
	}

	public CipherEnvelope Encrypt<T>(T value) where T : class
	{
		CipherEnvelope envelope = new CipherEnvelope();
		using (AesManaged aesManaged = CreateAes(envelope.Iv))
		{
			using MemoryStream memoryStream = new MemoryStream();
			using (CryptoStream cryptoStream = new CryptoStream(memoryStream, aesManaged.CreateEncryptor(), CryptoStreamMode.Write))
			{
				byte[] array = BinarySerializer.Serialize(value);
				cryptoStream.Write(array, 0, array.Length);
			}
			// The buffer is read only after the CryptoStream is disposed, because disposing it
			// writes the final padded block.
			envelope.CipherText = memoryStream.ToArray();
			return envelope;
		}
	}

	public T Decrypt<T>(CipherEnvelope envelope) where T : class
	{
		using AesManaged aesManaged = CreateAes(envelope.Iv);
		using MemoryStream memoryStream = new MemoryStream();
		using (CryptoStream cryptoStream = new CryptoStream(memoryStream, aesManaged.CreateDecryptor(), CryptoStreamMode.Write))
		{
			cryptoStream.Write(envelope.CipherText, 0, envelope.CipherText.Length);
		}
		// The decrypted bytes are read only after the CryptoStream closes, so the last block is
		// unpadded and included.
		return BinarySerializer.Deserialize<T>(memoryStream.ToArray());
	}
}
