/*
 * A navigation leg that reports ActiveButEmpty directly, while its per-tick Advance goes through a
 * delegate obtained from Module1.Invoke.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using ObdeTro;

namespace AlteLin;

internal class EmptyActiveMode : NavLeg
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal EmptyActiveMode(AutopilotPanel panel)
		: base(panel)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal override NavModeEnum GetNavMode()
	{
		return NavModeEnum.ActiveButEmpty;
	}

	internal override void Advance(TimeSpan elapsed)
	{
		try
		{
			((EmptyUpdateHandler)Module1.Invoke(1496))(this, elapsed);
		}
		catch
		{
			throw;
		}
	}

	private delegate void EmptyUpdateHandler(EmptyActiveMode mode, TimeSpan elapsed);
}
