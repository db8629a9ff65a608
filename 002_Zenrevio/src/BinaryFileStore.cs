/*
 * Saves one object graph to a file with a BinaryFormatter, or loads one back. SerializeObject and
 * DeSerializeObject each open the file, get a formatter, write or read, and then dispose the
 * stream in a finally block. Each of those steps is a helper that fetches a delegate by integer
 * key from Module1.Invoke, casts it to the matching private delegate type and calls it. The
 * helpers' catch blocks rethrow unchanged, so exceptions reach the caller as they were raised.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

internal static class BinaryFileStore
{
	/// <summary>
	/// append only chooses the mode handed to OpenFile: FileMode.Append when true, FileMode.Create
	/// when false.
	/// </summary>
	public static void SerializeObject<T>(string path, T value, bool append = false)
	{
		Stream stream = OpenFile(path, append ? FileMode.Append : FileMode.Create);
		try
		{
			WriteObject(CreateFormatter(), stream, value);
		}
		finally
		{
			// OpenFile runs before the try, so if it throws there is nothing to dispose. This
			// check covers a handler that returns null instead of throwing.
			if (stream != null)
			{
				DisposeObject(stream);
			}
		}
	}

	public static T DeSerializeObject<T>(string path)
	{
		Stream stream = OpenFile(path, FileMode.Open);
		try
		{
			// The cast to T throws InvalidCastException when the stored object is of another type.
			// The finally block still disposes the stream in that case.
			return (T)ReadObject(CreateFormatter(), stream);
		}
		finally
		{
			if (stream != null)
			{
				DisposeObject(stream);
			}
		}
	}

	internal static FileStream OpenFile(string path, FileMode mode)
	{
		try
		{
			return ((OpenFileHandler)(object)Module1.Invoke.Invoke(15119)).Invoke(path, mode);
		}
		catch
		{
			throw;
		}
	}

	internal static BinaryFormatter CreateFormatter()
	{
		try
		{
			return ((CreateFormatterHandler)(object)Module1.Invoke.Invoke(15120)).Invoke();
		}
		catch
		{
			throw;
		}
	}

	internal static void WriteObject(BinaryFormatter formatter, Stream stream, object value)
	{
		try
		{
			((WriteObjectHandler)(object)Module1.Invoke.Invoke(15121)).Invoke(formatter, stream, value);
		}
		catch
		{
			throw;
		}
	}

	internal static void DisposeObject(IDisposable disposable)
	{
		try
		{
			((DisposeHandler)(object)Module1.Invoke.Invoke(15122)).Invoke(disposable);
		}
		catch
		{
			throw;
		}
	}

	internal static object ReadObject(BinaryFormatter formatter, Stream stream)
	{
		try
		{
			return ((ReadObjectHandler)(object)Module1.Invoke.Invoke(15123)).Invoke(formatter, stream);
		}
		catch
		{
			throw;
		}
	}

	private delegate FileStream OpenFileHandler(string path, FileMode mode);

	private delegate BinaryFormatter CreateFormatterHandler();

	private delegate void WriteObjectHandler(BinaryFormatter formatter, Stream stream, object value);

	private delegate void DisposeHandler(IDisposable disposable);

	private delegate object ReadObjectHandler(BinaryFormatter formatter, Stream stream);
}
