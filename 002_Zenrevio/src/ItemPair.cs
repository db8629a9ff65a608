/*
 * Holds two LicenseId values, Left and Right, as a changeable pair. Each property reads or writes
 * its backing field directly with no checks, and the constructor leaves both at their default
 * value.
 */
using System.Runtime.CompilerServices;

internal class ItemPair
{
	private LicenseId _left;

	private LicenseId _right;

	public LicenseId Left
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _left;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_left = value;
		}
	}

	public LicenseId Right
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _right;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			_right = value;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ItemPair()
	{
	}
}
