using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

internal abstract partial class ObjectSerializer
{
	public static T DeserializeFromString<T>(string text) where T : class
	{
		T result = null!;
		byte[] array = FromBase64(text);
		using MemoryStream memoryStream = CreateStreamFrom(array, 0, array.Length);
		WriteBytes(memoryStream, array, 0, array.Length);
		SetPosition(memoryStream, 0L);
		result = DeserializeFromStream(CreateFormatter(), memoryStream) as T;
		return result;
	}

	public static T DeserializeFromBytes<T>(byte[] data) where T : class
	{
		using MemoryStream memoryStream = CreateMemoryStream();
		BinaryFormatter binaryFormatter = CreateFormatter();
		WriteBytes(memoryStream, data, 0, data.Length);
		SeekStream(memoryStream, 0L, SeekOrigin.Begin);
		T result;
		if (!(DeserializeFromStream(binaryFormatter, memoryStream) is T val))
		{
			throw CreateInvalidOperation(FormatMessage(Module1.bfy<string>(1921580849u), GetMemberName(ResolveType(typeof(T).TypeHandle)), Module1.bfy<string>(1616170345u)));
		}
		result = val;
		return result;
	}

	internal static BinaryFormatter CreateFormatter()
	{
		return new BinaryFormatter();
	}

	internal static MemoryStream CreateMemoryStream()
	{
		return new MemoryStream();
	}

	internal static void SerializeToStream(BinaryFormatter formatter, Stream stream, object value)
	{
		formatter!.Serialize(stream, value);
	}

	internal static void DisposeResource(IDisposable resource)
	{
		resource!.Dispose();
	}

	internal static string ConvertToBase64(byte[] data)
	{
		return Convert.ToBase64String(data);
	}

	internal static byte[] FromBase64(string text)
	{
		return Convert.FromBase64String(text);
	}

	internal static MemoryStream CreateStreamFrom(byte[] buffer, int index, int count)
	{
		return new MemoryStream(buffer, index, count);
	}

	internal static void WriteBytes(Stream stream, byte[] buffer, int offset, int count)
	{
		stream.Write(buffer, offset, count);
	}

	internal static void SetPosition(Stream stream, long position)
	{
		stream.Position = position;
	}

	internal static long SeekStream(Stream stream, long offset, SeekOrigin origin)
	{
		return stream.Seek(offset, origin);
	}

	internal static object DeserializeFromStream(BinaryFormatter formatter, Stream stream)
	{
		return formatter!.Deserialize(stream)!;
	}

	internal static Type ResolveType(RuntimeTypeHandle handle)
	{
		return Type.GetTypeFromHandle(handle);
	}

	internal static string GetMemberName(MemberInfo member)
	{
		return member!.Name!;
	}

	internal static string FormatMessage(string format, string first, string second)
	{
		return string.Format(format, first, second);
	}

	internal static InvalidOperationException CreateInvalidOperation(string message)
	{
		return new InvalidOperationException(message);
	}

	internal static void CopyArray(Array source, Array destination, int index)
	{
		Array.Copy(source, 0, destination, index, source!.Length);
	}
}
