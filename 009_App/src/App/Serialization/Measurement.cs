/*
 * Holds an index, a float weight, a Label and a MeasureUnit origin as one mutable value, read and
 * written through accessors and compared by value in IsEqual.
 */
using System.Runtime.CompilerServices;

namespace App.Serialization;

internal struct Measurement
{
	private int index;

	private float weight;

	private Label label;

	private MeasureUnit origin;

	public int Index
	{
		// NoInlining keeps each accessor a real call, and readonly getters can be read on a
		// readonly Measurement without a defensive copy.
		[MethodImpl(MethodImplOptions.NoInlining)]
		readonly get
		{
			return index;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			index = value;
		}
	}

	public float Weight
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		readonly get
		{
			return weight;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			weight = value;
		}
	}

	public Label Label
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		readonly get
		{
			return label;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			label = value;
		}
	}

	public MeasureUnit Origin
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		readonly get
		{
			return origin;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			origin = value;
		}
	}

	/// <summary>
	/// With no Equals override here, ValueType.Equals compares all four fields of e and f by value.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsEqual(Measurement e, Measurement f)
	{
		return e.Equals(f);
	}
}
