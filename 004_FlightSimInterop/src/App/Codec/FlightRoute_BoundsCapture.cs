/*
 * Holds two doubles, Start and End, which both start at 0.
 */
using System.Runtime.CompilerServices;

namespace App.Codec
{
	internal partial class FlightRoute
	{
		private sealed class BoundsCapture
		{
			public double Start;

			public double End;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public BoundsCapture()
			{
			}
		}
	}
}
