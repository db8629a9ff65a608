/*
 * Holds label, side, weights, values and count, all at defaults until set directly.
 */
using System.Runtime.CompilerServices;

namespace FlightSimInterop;

internal class Segment
{
	public string Label;

	public char Side;

	public double[] Weights;

	public int[] Values;

	public int Count;

	/// <summary>
	/// True only for uppercase 'L'.
	/// </summary>
	public bool IsLeft
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return Side == 'L';
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public Segment()
	{
	}
}
