/*
 * Wraps another stream behind the standard Stream API; the target is named by a path plus either
 * an offset and length or a position. Instances come only from the static Open, OpenAt and
 * OpenStream factories. Most members, including Read, Write, Seek, the Can* checks and Dispose,
 * fetch a delegate from Module1.Invoke.Invoke by integer id, cast it to a matching private
 * delegate type and call it with this stream as the first argument. Flush, Length and Position
 * alone forward straight to innerStream, so that field must be set before they are used.
 */
using System.IO;

internal class ProxyStream : Stream
{
	private ProxyStream.RwMode mode;

	private bool disposed;

	private string path;

	private string sourceName;

	private string entryName;

	private string displayName;

	private uint offset;

	private uint length;

	private long basePosition;

	private Stream innerStream;

	private bool isActive;

	/// <summary>
	/// Private and only clears the disposed flag, so callers cannot build a ProxyStream with new
	/// and must go through the factories.
	/// </summary>
	private ProxyStream()
	{
		this.disposed = false;
	}

	public static ProxyStream Open(string path, uint offset, uint length)
	{
		return ((ProxyStream.OpenHandler)Module1.Invoke.Invoke(6761))(path, offset, length);
	}

	public static ProxyStream OpenAt(string path, int position)
	{
		// Widens the int to long and forwards, so both overloads end up in the same delegate.
		return ProxyStream.OpenAt(path, (long)position);
	}

	public static ProxyStream OpenAt(string path, long position)
	{
		return ((ProxyStream.OpenLongHandler)Module1.Invoke.Invoke(6762))(path, position);
	}

	/// <summary>
	/// Unlike Open and OpenAt, the declared result is a plain Stream, so callers cannot count on
	/// ProxyStream members being available.
	/// </summary>
	public static Stream OpenStream(string path, uint offset)
	{
		return ((ProxyStream.OpenStreamHandler)Module1.Invoke.Invoke(6763))(path, offset);
	}

	public bool IsActive
	{
		get
		{
			return this.isActive;
		}
		set
		{
			this.isActive = value;
		}
	}

	public uint Offset
	{
		get
		{
			return this.offset;
		}
		// Reads return the stored field, but this private setter never assigns it here; it hands
		// the value to the delegate instead.
		private set
		{
			((ProxyStream.SetOffsetHandler)Module1.Invoke.Invoke(6764))(this, value);
		}
	}

	public string Description
	{
		get
		{
			return ((ProxyStream.GetDescriptionHandler)Module1.Invoke.Invoke(6765))(this);
		}
	}

	public string DisplayName
	{
		get
		{
			return this.displayName;
		}
	}

	private string ResolveName(uint index)
	{
		return ((ProxyStream.ResolveNameHandler)Module1.Invoke.Invoke(6766))(this, index);
	}

	public uint GetIndex(int index)
	{
		return ((ProxyStream.GetIndexHandler)Module1.Invoke.Invoke(6767))(this, index);
	}

	public override string ToString()
	{
		return ((ProxyStream.ToStringHandler)Module1.Invoke.Invoke(6768))(this);
	}

	private void Release()
	{
		((ProxyStream.ReleaseHandler)Module1.Invoke.Invoke(6769))(this);
	}

	public override int Read(byte[] buffer, int offset, int count)
	{
		return ((ProxyStream.ReadHandler)Module1.Invoke.Invoke(6770))(this, buffer, offset, count);
	}

	private void SetChunk(uint chunk)
	{
		((ProxyStream.SetChunkHandler)Module1.Invoke.Invoke(6771))(this, chunk);
	}

	public override void Write(byte[] buffer, int offset, int count)
	{
		((ProxyStream.WriteHandler)Module1.Invoke.Invoke(6772))(this, buffer, offset, count);
	}

	/// <summary>
	/// Takes both a count and a starting position and returns a long; the arithmetic happens inside
	/// the delegate.
	/// </summary>
	public long AdvanceBy(uint count, long position)
	{
		return ((ProxyStream.AdvanceHandler)Module1.Invoke.Invoke(6773))(this, count, position);
	}

	public override bool CanRead
	{
		get
		{
			return ((ProxyStream.GetCanReadHandler)Module1.Invoke.Invoke(6774))(this);
		}
	}

	public override bool CanSeek
	{
		get
		{
			return ((ProxyStream.GetCanSeekHandler)Module1.Invoke.Invoke(6775))(this);
		}
	}

	public override bool CanWrite
	{
		get
		{
			return ((ProxyStream.GetCanWriteHandler)Module1.Invoke.Invoke(6776))(this);
		}
	}

	/// <summary>
	/// No delegate is involved: the call goes straight to innerStream, which must not be null.
	/// </summary>
	public override void Flush()
	{
		this.innerStream.Flush();
	}

	public override long Length
	{
		get
		{
			return this.innerStream.Length;
		}
	}

	public override long Position
	{
		get
		{
			return this.innerStream.Position;
		}
		set
		{
			this.innerStream.Position = value;
		}
	}

	/// <summary>
	/// Seeking goes through the delegate, while the Position setter writes innerStream directly, so
	/// the two paths need not behave alike.
	/// </summary>
	public override long Seek(long offset, SeekOrigin origin)
	{
		return ((ProxyStream.SeekHandler)Module1.Invoke.Invoke(6777))(this, offset, origin);
	}

	public override void SetLength(long value)
	{
		((ProxyStream.SetLengthHandler)Module1.Invoke.Invoke(6778))(this, value);
	}

	/// <summary>
	/// Follows the Stream dispose pattern: disposing is true when reached through Dispose() or
	/// Close(), and the delegate receives that flag unchanged.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		((ProxyStream.DisposeHandler)Module1.Invoke.Invoke(6779))(this, disposing);
	}

	private enum RwMode
	{
		None,
		ReadOnly,
		Write
	}

	/// <summary>
	/// Each delegate type mirrors one member's parameters, with the instance first for instance
	/// members; a cast that does not match the object returned by Invoke throws
	/// InvalidCastException.
	/// </summary>
	private delegate ProxyStream OpenHandler(string path, uint offset, uint length);

	private delegate ProxyStream OpenLongHandler(string path, long position);

	private delegate Stream OpenStreamHandler(string path, uint offset);

	private delegate void SetOffsetHandler(ProxyStream stream, uint offset);

	private delegate string GetDescriptionHandler(ProxyStream stream);

	private delegate string ResolveNameHandler(ProxyStream stream, uint index);

	private delegate uint GetIndexHandler(ProxyStream stream, int index);

	private delegate string ToStringHandler(ProxyStream stream);

	private delegate void ReleaseHandler(ProxyStream stream);

	private delegate int ReadHandler(ProxyStream stream, byte[] buffer, int offset, int count);

	private delegate void SetChunkHandler(ProxyStream stream, uint chunk);

	private delegate void WriteHandler(ProxyStream stream, byte[] buffer, int offset, int count);

	private delegate long AdvanceHandler(ProxyStream stream, uint count, long position);

	private delegate bool GetCanReadHandler(ProxyStream stream);

	private delegate bool GetCanSeekHandler(ProxyStream stream);

	private delegate bool GetCanWriteHandler(ProxyStream stream);

	private delegate long SeekHandler(ProxyStream stream, long offset, SeekOrigin origin);

	private delegate void SetLengthHandler(ProxyStream stream, long value);

	private delegate void DisposeHandler(ProxyStream stream, bool disposing);
}
