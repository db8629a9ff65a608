/*
 * Exposes a bit-level writer over the Stream given to the constructor. Apart from BitCount,
 * ByteCount, WriteByte and PadToByte, each member fetches a delegate from Module1.Invoke.Invoke by
 * integer id and calls it with this writer as the first argument, so the buffering logic lives in
 * those delegates.
 */
using System.IO;

internal class BitWriter
{
	public BitWriter(Stream stream)
	{
		this.stream = stream;
	}

	public byte CurrentByte
	{
		get
		{
			return ((BitWriter.ByteGetter)Module1.Invoke.Invoke(6780))(this);
		}
	}

	public int BitCount
	{
		get
		{
			return this.bitCount;
		}
	}

	public int ByteCount
	{
		get
		{
			return this.byteCount;
		}
	}

	public void FlushBits()
	{
		((BitWriter.FlushAction)Module1.Invoke.Invoke(6781))(this);
	}

	public void WriteBits(int count, uint value)
	{
		((BitWriter.WriteBitsAction)Module1.Invoke.Invoke(6782))(this, count, value);
	}

	public void WriteByte(byte value)
	{
		// A byte is sent as an eight-bit WriteBits call, so it shares the buffer and counters that
		// WriteBits maintains.
		this.WriteBits(8, (uint)value);
	}

	public void WriteValue(uint value)
	{
		((BitWriter.WriteValueAction)Module1.Invoke.Invoke(6783))(this, value);
	}

	public void PadToByte()
	{
		// Calls WriteBits with a count of zero and a zero value, so what padding means is decided
		// by how WriteBits handles a zero count.
		this.WriteBits(0, 0U);
	}

	public void Finish()
	{
		((BitWriter.FinishAction)Module1.Invoke.Invoke(6784))(this);
	}

	private uint bitBuffer;

	private int bitCount;

	private Stream stream;

	private int byteCount;

	private delegate byte ByteGetter(BitWriter writer);

	private delegate void FlushAction(BitWriter writer);

	private delegate void WriteBitsAction(BitWriter writer, int count, uint value);

	private delegate void WriteValueAction(BitWriter writer, uint value);

	private delegate void FinishAction(BitWriter writer);
}
