using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

internal partial class AesEncryptor
{
	private readonly string _characters;

	private readonly int[] _indexes;

	public AesEncryptor(string characters, int[] indexes = null!)
	{
		_characters = characters;
		_indexes = indexes;
	}

	public CyvoTor.DataWrapper Encrypt<T>(T value) where T : class
	{
		CyvoTor.DataWrapper dataWrapper = new CyvoTor.DataWrapper();
		using AesManaged symmetricAlgorithm = CreateAes(dataWrapper.Salt);
		using MemoryStream memoryStream = CreateMemoryStream();
		using (CryptoStream cryptoStream = CreateCryptoStream(memoryStream, CreateEncryptor(symmetricAlgorithm), CryptoStreamMode.Write))
		{
			byte[] buffer = ObjectSerializer.SerializeToBytes(value);
			WriteBytes(cryptoStream, buffer, 0, buffer.Length);
		}
		dataWrapper.SetData(ToByteArray(memoryStream));
		return dataWrapper;
	}

	public T Decrypt<T>(CyvoTor.DataWrapper wrapper) where T : class
	{
		using AesManaged symmetricAlgorithm = CreateAes(wrapper.Salt);
		using MemoryStream stream = CreateMemoryStream();
		using (CryptoStream cryptoStream = CreateCryptoStream(stream, CreateDecryptor(symmetricAlgorithm), CryptoStreamMode.Write))
		{
			byte[] buffer = wrapper.GetData();
			WriteBytes(cryptoStream, buffer, 0, buffer.Length);
		}
		return ObjectSerializer.DeserializeFromBytes<T>(ToByteArray(stream));
	}

	internal static MemoryStream CreateMemoryStream()
	{
		return new MemoryStream();
	}

	internal static ICryptoTransform CreateEncryptor(SymmetricAlgorithm algorithm)
	{
		return algorithm.CreateEncryptor();
	}

	internal static CryptoStream CreateCryptoStream(Stream stream, ICryptoTransform transform, CryptoStreamMode mode)
	{
		return new CryptoStream(stream, transform, mode);
	}

	internal static void WriteBytes(Stream stream, byte[] buffer, int offset, int count)
	{
		stream.Write(buffer, offset, count);
	}

	internal static void DisposeResource(IDisposable resource)
	{
		resource!.Dispose();
	}

	internal static byte[] ToByteArray(MemoryStream stream)
	{
		return stream.ToArray();
	}

	internal static ICryptoTransform CreateDecryptor(SymmetricAlgorithm algorithm)
	{
		return algorithm.CreateDecryptor();
	}

	internal static AesManaged CreateAesAlgorithm()
	{
		return new AesManaged();
	}

	internal static void SetPadding(SymmetricAlgorithm algorithm, PaddingMode padding)
	{
		algorithm.Padding = padding;
	}

	internal static void SetKeySize(SymmetricAlgorithm algorithm, int size)
	{
		algorithm.KeySize = size;
	}

	internal static int GetKeySize(SymmetricAlgorithm algorithm)
	{
		return algorithm.KeySize;
	}

	internal static Rfc2898DeriveBytes CreateKeyDerivation(string password, byte[] salt, int iterations)
	{
		return new Rfc2898DeriveBytes(password, salt, iterations);
	}

	internal static byte[] GetDerivedBytes(DeriveBytes deriveBytes, int count)
	{
		return deriveBytes.GetBytes(count);
	}

	internal static void SetKey(SymmetricAlgorithm algorithm, byte[] key)
	{
		algorithm.Key = key;
	}

	internal static void SetIv(SymmetricAlgorithm algorithm, byte[] iv)
	{
		algorithm.IV = iv;
	}

	internal static StringBuilder CreateStringBuilder()
	{
		return new StringBuilder();
	}

	internal static char GetCharAt(string text, int index)
	{
		return text[index];
	}

	internal static StringBuilder AppendChar(StringBuilder builder, char value)
	{
		return builder!.Append(value);
	}

	internal static bool AdvanceEnumerator(System.Collections.IEnumerator enumerator)
	{
		return enumerator!.MoveNext();
	}

	internal static string ToStringValue(object value)
	{
		return value.ToString()!;
	}
}
