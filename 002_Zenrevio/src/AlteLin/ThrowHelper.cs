/*
 * Gives subclasses shared do-nothing delegates and three helpers, each throwing
 * InvalidOperationException with its own message.
 */
using System;
using System.Runtime.CompilerServices;

namespace AlteLin;

internal abstract class ThrowHelper
{
	/// <summary>
	/// The static delegate captures nothing, so this one shared instance can be reused without new
	/// allocations.
	/// </summary>
	protected static readonly Action<object> NoOpHandler = static delegate
	{
	};

	protected static readonly Action<object> NoOpCallback = static delegate
	{
	};

	/// <summary>
	/// NoInlining keeps the throw out of calling methods, so their common paths stay small enough
	/// to inline.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected static void ThrowInvalidStateOne()
	{
		throw new InvalidOperationException(_FIuaNCJ6qYayVWPDIN3Pni5e9NJ._i1Ise1BipQNh3rwDw92Iprjocyi);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected static void ThrowInvalidStateTwo()
	{
		throw new InvalidOperationException(_FIuaNCJ6qYayVWPDIN3Pni5e9NJ._ZuQ7FOalwLC5Po0j2BEU82YBCap);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected static void ThrowInvalidStateThree()
	{
		throw new InvalidOperationException(_FIuaNCJ6qYayVWPDIN3Pni5e9NJ._R5eiDd8Fcnd2gfcmI3WFMAgpbkI);
	}
}
