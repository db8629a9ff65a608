/*
 * A DEFLATE-style decompression pipeline, with one optional flag for a deflate64 variant.
 * Compressed bytes enter an IBufferSegment that keeps a byte range plus a 32-bit bit buffer. A
 * Decompressor reads that input and sends decoded bytes to a 64 KiB OutputWindow, which callers
 * drain through Inflate. OutputBuffer is the bit and byte writer for the reverse direction, and
 * DecoderState holds one decoded symbol, length and distance. Nearly every method body resolves a
 * handler delegate from Module1.Invoke with a fixed numeric key, casts it to a private delegate
 * type and invokes it with the instance as the first argument.
 */
using System;
using System.Runtime.CompilerServices;

namespace Dispatch
{
	/// <summary>
	/// Owns exactly one OutputWindow and one IBufferSegment, created per instance and never
	/// replaced, so bits read and bytes produced by one instance never mix with another's.
	/// </summary>
	internal sealed class Decompressor
	{
		private delegate void SetSourceHandler(Decompressor p0, IBufferedWriter p1);

		private readonly OutputWindow output;

		private readonly IBufferSegment input;

		private HuffmanTree literalLengthTree;

		private HuffmanTree distanceTree;

		private BlockHeader blockHeader;

		/// <summary>
		/// Set to true only by the internal constructor, and only when the writer it receives is
		/// not null.
		/// </summary>
		private bool hasWriter;

		private int finalBlock;

		private ReadState state;

		private int blockLength;

		private int length;

		private int distanceCode;

		private int extraBits;

		private int loopCounter;

		private int literalLengthCodeCount;

		private int distanceCodeCount;

		private int codeLengthCodeCount;

		private int codeArraySize;

		private int lengthCode;

		/// <summary>
		/// Allocated once at 320 bytes in both constructors and never reassigned, so the same
		/// storage is reused from block to block.
		/// </summary>
		private readonly byte[] codeList;

		/// <summary>
		/// Holds 19 entries, the same count as codeOrder, so one index walks both arrays together.
		/// </summary>
		private readonly byte[] codeLengthTreeCodeLength;

		private readonly bool deflate64;

		private HuffmanTree codeLengthTree;

		private IBufferedWriter writer;

		/// <summary>
		/// Four bytes, allocated with the instance and kept for its whole life.
		/// </summary>
		private readonly byte[] blockLengthBuffer = new byte[4];

		/// <summary>
		/// extraLengthBits and lengthBase are parallel 31-entry tables read at the same index. For
		/// example, index 9 pairs base 13 with 1 extra bit, giving 13 or 14, and index 10 starts at
		/// 15.
		/// </summary>
		private static readonly byte[] extraLengthBits = new byte[31]
		{
			0, 0, 0, 0, 0, 0, 0, 0, 1, 1,
			1, 1, 2, 2, 2, 2, 3, 3, 3, 3,
			4, 4, 4, 4, 5, 5, 5, 5, 16, 56,
			62
		};

		private static readonly int[] lengthBase = new int[31]
		{
			3, 4, 5, 6, 7, 8, 9, 10, 11, 13,
			15, 17, 19, 23, 27, 31, 35, 43, 51, 59,
			67, 83, 99, 115, 131, 163, 195, 227, 3, 0,
			0
		};

		/// <summary>
		/// The gap between neighbouring entries is always a power of two. It runs 1,1,1,1,2,2,4,4
		/// and doubles every two steps up to 16384 between 32769 and 49153.
		/// </summary>
		private static readonly int[] distanceBasePosition = new int[32]
		{
			1, 2, 3, 4, 5, 7, 9, 13, 17, 25,
			33, 49, 65, 97, 129, 193, 257, 385, 513, 769,
			1025, 1537, 2049, 3073, 4097, 6145, 8193, 12289, 16385, 24577,
			32769, 49153
		};

		/// <summary>
		/// Lists each value from 0 to 18 exactly once, in a fixed non-sorted order.
		/// </summary>
		private static readonly byte[] codeOrder = new byte[19]
		{
			16, 17, 18, 0, 8, 7, 9, 6, 10, 5,
			11, 4, 12, 3, 13, 2, 14, 1, 15
		};

		/// <summary>
		/// Each entry is its own index with its five bits reversed. For example, index 1 (00001)
		/// holds 16 (10000), and index 3 (00011) holds 24 (11000).
		/// </summary>
		private static readonly byte[] staticDistanceTreeTable = new byte[32]
		{
			0, 16, 8, 24, 4, 20, 12, 28, 2, 18,
			10, 26, 6, 22, 14, 30, 1, 17, 9, 25,
			5, 21, 13, 29, 3, 19, 11, 27, 7, 23,
			15, 31
		};

		/// <summary>
		/// Every handler delegate takes the owning instance as its first parameter in place of
		/// this, followed by the wrapped method's own arguments; out parameters pass straight
		/// through.
		/// </summary>
		private delegate void ResetHandler(Decompressor p0);

		private delegate void FeedInputHandler(Decompressor p0, byte[] p1, int p2, int p3);

		private delegate bool DecodeBlockHandler(Decompressor p0);

		private delegate int ReadDecodedHandler(Decompressor p0, byte[] p1, int p2, int p3);

		private delegate bool TryReadHeaderHandler(Decompressor p0);

		private delegate bool ReadFinalFlagHandler(Decompressor p0, out bool p1);

		private delegate bool ReadStoredFlagHandler(Decompressor p0, out bool p1);

		private delegate bool ReadDynamicTablesHandler(Decompressor p0);

		/// <summary>
		/// Builds a decompressor with no writer attached, so hasWriter stays false.
		/// </summary>
		public Decompressor(bool deflate64)
		{
			output = new OutputWindow();
			input = new IBufferSegment();
			codeList = new byte[320];
			codeLengthTreeCodeLength = new byte[19];
			this.deflate64 = deflate64;
			Reset();
		}

		internal Decompressor(IBufferedWriter writer, bool deflate64)
		{
			output = new OutputWindow();
			input = new IBufferSegment();
			codeList = new byte[320];
			codeLengthTreeCodeLength = new byte[19];
			this.deflate64 = deflate64;
			// A null writer leaves writer unset and hasWriter false, which matches the state the
			// public constructor produces.
			if (writer != null)
			{
				this.writer = writer;
				hasWriter = true;
			}
			// Reset runs last, so whatever it does already sees the window, the input segment,
			// both arrays and the deflate64 flag in place.
			Reset();
		}

		/// <summary>
		/// Same dispatch pattern as the other wrappers. The cast throws InvalidCastException if the
		/// resolved object is not a SetSourceHandler, and the catch rethrows any exception
		/// unchanged.
		/// </summary>
		public void SetSource(IBufferedWriter source)
		{
			try
			{
				((SetSourceHandler)Module1.Invoke.Invoke(4853)).Invoke(this, source);
			}
			catch
			{
				throw;
			}
		}

		private void Reset()
		{
			try
			{
				((ResetHandler)Module1.Invoke.Invoke(4854)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Passes the caller's array, offset and count through untouched; no range checks happen in
		/// this wrapper.
		/// </summary>
		public void SetInput(byte[] inputBytes, int offset, int count)
		{
			try
			{
				((FeedInputHandler)Module1.Invoke.Invoke(4855)).Invoke(this, inputBytes, offset, count);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns whatever bool the resolved handler yields for this instance.
		/// </summary>
		public bool Decode()
		{
			try
			{
				return ((DecodeBlockHandler)Module1.Invoke.Invoke(4856)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Reports bytesUsed of the owned OutputWindow, meaning decoded bytes that have not yet
		/// been copied out.
		/// </summary>
		public int AvailableOutput
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return output.AvailableBytes;
			}
		}

		/// <summary>
		/// Forwards to the owned input segment, so it reflects only that segment's state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool NeedsInput()
		{
			return input.NeedsInput();
		}

		/// <summary>
		/// Returns the handler's int result for the caller's buffer range.
		/// </summary>
		public int Inflate(byte[] bytes, int offset, int count)
		{
			try
			{
				return ((ReadDecodedHandler)Module1.Invoke.Invoke(4857)).Invoke(this, bytes, offset, count);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Private wrappers from here to ReadDynamicTables are reachable only from inside this
		/// class and follow the same dispatch pattern.
		/// </summary>
		private bool TryReadHeader()
		{
			try
			{
				return ((TryReadHeaderHandler)Module1.Invoke.Invoke(4858)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The out value is assigned by the handler; the wrapper never touches it.
		/// </summary>
		private bool ReadFinalFlag(out bool endOfBlock)
		{
			try
			{
				return ((ReadFinalFlagHandler)Module1.Invoke.Invoke(4859)).Invoke(this, out endOfBlock);
			}
			catch
			{
				throw;
			}
		}

		private bool ReadStoredFlag(out bool endOfBlock)
		{
			try
			{
				return ((ReadStoredFlagHandler)Module1.Invoke.Invoke(4860)).Invoke(this, out endOfBlock);
			}
			catch
			{
				throw;
			}
		}

		private bool ReadDynamicTables()
		{
			try
			{
				return ((ReadDynamicTablesHandler)Module1.Invoke.Invoke(4861)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Has an empty body, so calling it releases nothing and changes no state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Close()
		{
		}
	}
	/// <summary>
	/// Holds a caller-supplied byte array between start and end and moves bits from it into a
	/// 32-bit buffer.
	/// </summary>
	internal sealed class IBufferSegment
	{
		private delegate int BitCountHandler(IBufferSegment p0);

		private byte[] buffer;

		private int start;

		private int end;

		/// <summary>
		/// Up to 32 pending bits; bitsInBuffer tracks how many of them are valid.
		/// </summary>
		private uint bitBuffer;

		private int bitsInBuffer;

		/// <summary>
		/// Reads the field directly, whereas AvailableBytes goes through a resolved handler.
		/// </summary>
		public int AvailableBits
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return bitsInBuffer;
			}
		}

		public int AvailableBytes
		{
			get
			{
				try
				{
					return ((BitCountHandler)Module1.Invoke.Invoke(4862)).Invoke(this);
				}
				catch
				{
					throw;
				}
			}
		}

		private delegate bool HasBitsHandler(IBufferSegment p0, int p1);

		private delegate uint PeekBufferHandler(IBufferSegment p0);

		private delegate uint PeekBitsHandler(IBufferSegment p0, int p1);

		private delegate int ReadBitsHandler(IBufferSegment p0, int p1);

		private delegate int ReadBytesHandler(IBufferSegment p0, byte[] p1, int p2, int p3);

		private delegate bool NeedsInputHandler(IBufferSegment p0);

		private delegate void SetInputHandler(IBufferSegment p0, byte[] p1, int p2, int p3);

		private delegate void DropBitsHandler(IBufferSegment p0, int p1);

		private delegate void AlignHandler(IBufferSegment p0);

		/// <summary>
		/// Returns the handler's answer for the requested bit count.
		/// </summary>
		public bool EnsureBitsAvailable(int count)
		{
			try
			{
				return ((HasBitsHandler)Module1.Invoke.Invoke(4863)).Invoke(this, count);
			}
			catch
			{
				throw;
			}
		}

		public uint TryLoad16Bits()
		{
			try
			{
				return ((PeekBufferHandler)Module1.Invoke.Invoke(4864)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Private; the only callers can be members of this class.
		/// </summary>
		private uint PeekBits(int count)
		{
			try
			{
				return ((PeekBitsHandler)Module1.Invoke.Invoke(4865)).Invoke(this, count);
			}
			catch
			{
				throw;
			}
		}

		public int GetBits(int count)
		{
			try
			{
				return ((ReadBitsHandler)Module1.Invoke.Invoke(4866)).Invoke(this, count);
			}
			catch
			{
				throw;
			}
		}

		public int CopyTo(byte[] output, int offset, int length)
		{
			try
			{
				return ((ReadBytesHandler)Module1.Invoke.Invoke(4867)).Invoke(this, output, offset, length);
			}
			catch
			{
				throw;
			}
		}

		public bool NeedsInput()
		{
			try
			{
				return ((NeedsInputHandler)Module1.Invoke.Invoke(4868)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		public void SetInput(byte[] inputBytes, int offset, int length)
		{
			try
			{
				((SetInputHandler)Module1.Invoke.Invoke(4869)).Invoke(this, inputBytes, offset, length);
			}
			catch
			{
				throw;
			}
		}

		public void SkipBits(int count)
		{
			try
			{
				((DropBitsHandler)Module1.Invoke.Invoke(4870)).Invoke(this, count);
			}
			catch
			{
				throw;
			}
		}

		public void SkipToByteBoundary()
		{
			try
			{
				((AlignHandler)Module1.Invoke.Invoke(4871)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Assigns nothing, so buffer starts null and start, end, bitBuffer and bitsInBuffer start
		/// at zero until input is set.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IBufferSegment()
		{
		}
	}
	/// <summary>
	/// A plain holder with four independently settable values and no validation between them.
	/// </summary>
	internal sealed class DecoderState
	{
		private SymbolMatchFlags flags;

		private int length;

		private int distance;

		private byte symbol;

		internal SymbolMatchFlags Flags
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return flags;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				flags = value;
			}
		}

		internal int Length
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return length;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				length = value;
			}
		}

		internal int Distance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return distance;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				distance = value;
			}
		}

		/// <summary>
		/// Stored as a byte, so it ranges from 0 to 255.
		/// </summary>
		internal byte Symbol
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return symbol;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				symbol = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DecoderState()
		{
		}
	}
	/// <summary>
	/// Accumulates output in a byte array at position, with a 32-bit bitBuffer and bitCount for
	/// bits not yet flushed.
	/// </summary>
	internal sealed class OutputBuffer
	{
		/// <summary>
		/// Captures exactly the three values that make up the writer's position: position,
		/// bitBuffer and bitCount. Restoring one therefore rewinds byte and bit state together.
		/// </summary>
		internal struct Checkpoint
		{
			internal readonly int BitPosition;

			internal readonly uint BitBuffer;

			internal readonly int BitCount;

			internal Checkpoint(int position, uint bitBuffer, int bitCount)
			{
				BitPosition = position;
				BitBuffer = bitBuffer;
				BitCount = bitCount;
			}
		}

		private delegate void WriteBufferHandler(OutputBuffer p0, byte[] p1);

		private delegate int ByteCountHandler(OutputBuffer p0);

		private delegate void WriteUInt16Handler(OutputBuffer p0, ushort p1);

		private delegate void WriteBitsHandler(OutputBuffer p0, int p1, uint p2);

		private delegate void FlushBitsHandler(OutputBuffer p0);

		private delegate void WriteRangeHandler(OutputBuffer p0, byte[] p1, int p2, int p3);

		private delegate void CopyRangeHandler(OutputBuffer p0, byte[] p1, int p2, int p3);

		private delegate int BitLengthHandler(OutputBuffer p0);

		private delegate Checkpoint SaveCheckpointHandler(OutputBuffer p0);

		private delegate void RestoreCheckpointHandler(OutputBuffer p0, Checkpoint p1);

		private byte[] buffer;

		private int position;

		private uint bitBuffer;

		private int bitCount;

		internal void UpdateBuffer(byte[] output)
		{
			try
			{
				((WriteBufferHandler)Module1.Invoke.Invoke(4872)).Invoke(this, output);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns position directly, so bits still pending in bitBuffer are not counted.
		/// </summary>
		internal int BytesWritten
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return position;
			}
		}

		internal int FreeBytes
		{
			get
			{
				try
				{
					return ((ByteCountHandler)Module1.Invoke.Invoke(4873)).Invoke(this);
				}
				catch
				{
					throw;
				}
			}
		}

		internal void WriteUInt16(ushort value)
		{
			try
			{
				((WriteUInt16Handler)Module1.Invoke.Invoke(4874)).Invoke(this, value);
			}
			catch
			{
				throw;
			}
		}

		internal void WriteBits(int count, uint bits)
		{
			try
			{
				((WriteBitsHandler)Module1.Invoke.Invoke(4875)).Invoke(this, count, bits);
			}
			catch
			{
				throw;
			}
		}

		internal void FlushBits()
		{
			try
			{
				((FlushBitsHandler)Module1.Invoke.Invoke(4876)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		internal void WriteBytes(byte[] bytes, int offset, int count)
		{
			try
			{
				((WriteRangeHandler)Module1.Invoke.Invoke(4877)).Invoke(this, bytes, offset, count);
			}
			catch
			{
				throw;
			}
		}

		private void WriteBytesUnaligned(byte[] bytes, int offset, int count)
		{
			try
			{
				((CopyRangeHandler)Module1.Invoke.Invoke(4878)).Invoke(this, bytes, offset, count);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Sends the byte through WriteBits as an 8-bit value rather than storing it at position,
		/// so it lands after any pending bits.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WriteByteUnaligned(byte value)
		{
			WriteBits(8, value);
		}

		internal int BitsInBuffer
		{
			get
			{
				try
				{
					return ((BitLengthHandler)Module1.Invoke.Invoke(4879)).Invoke(this);
				}
				catch
				{
					throw;
				}
			}
		}

		/// <summary>
		/// Pairs with RestoreCheckpoint, which accepts the value this returns.
		/// </summary>
		internal Checkpoint SaveCheckpoint()
		{
			try
			{
				return ((SaveCheckpointHandler)Module1.Invoke.Invoke(4880)).Invoke(this);
			}
			catch
			{
				throw;
			}
		}

		internal void RestoreCheckpoint(Checkpoint checkpoint)
		{
			try
			{
				((RestoreCheckpointHandler)Module1.Invoke.Invoke(4881)).Invoke(this, checkpoint);
			}
			catch
			{
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public OutputBuffer()
		{
		}
	}
	/// <summary>
	/// Holds up to 65536 decoded bytes; bytesUsed counts those written and not yet read out.
	/// </summary>
	internal sealed class OutputWindow
	{
		/// <summary>
		/// WindowMask equals WindowSize minus one, so any index ANDed with it falls in 0..65535.
		/// </summary>
		private const int WindowSize = 65536;

		private const int WindowMask = 65535;

		private int end;

		private int bytesUsed;

		private delegate void WriteByteHandler(OutputWindow p0, byte p1);

		private delegate void CopyMatchHandler(OutputWindow p0, int p1, int p2);

		private delegate int CopyFromHandler(OutputWindow p0, IBufferSegment p1, int p2);

		private delegate int ReadOutputHandler(OutputWindow p0, byte[] p1, int p2, int p3);

		public void Write(byte value)
		{
			try
			{
				((WriteByteHandler)Module1.Invoke.Invoke(4882)).Invoke(this, value);
			}
			catch
			{
				throw;
			}
		}

		public void WriteLengthDistance(int length, int distance)
		{
			try
			{
				((CopyMatchHandler)Module1.Invoke.Invoke(4883)).Invoke(this, length, distance);
			}
			catch
			{
				throw;
			}
		}

		public int CopyFrom(IBufferSegment input, int length)
		{
			try
			{
				return ((CopyFromHandler)Module1.Invoke.Invoke(4884)).Invoke(this, input, length);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Uses the literal 65536 rather than WindowSize. For example, with 1000 unread bytes it
		/// reports 64536, and when the window is full it reports 0.
		/// </summary>
		public int FreeBytes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 65536 - bytesUsed;
			}
		}

		public int AvailableBytes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return bytesUsed;
			}
		}

		public int CopyTo(byte[] output, int offset, int length)
		{
			try
			{
				return ((ReadOutputHandler)Module1.Invoke.Invoke(4885)).Invoke(this, output, offset, length);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Allocated at full size with the instance and never reassigned.
		/// </summary>
		private readonly byte[] window = new byte[65536];
	}
}
