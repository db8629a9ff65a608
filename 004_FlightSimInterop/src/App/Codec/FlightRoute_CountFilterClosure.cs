/*
 * Holds one int, Count, which starts at 0 and adds no behaviour.
 */
using System.Runtime.CompilerServices;

namespace App.Codec
{
	internal partial class FlightRoute
	{
		private sealed class CountFilterClosure
		{
			public int Count;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public CountFilterClosure()
			{
			}
		}
	}
}
