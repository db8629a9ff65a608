using System.Runtime.CompilerServices;

namespace App.Codec
{
	internal partial class FlightRoute
	{
		private sealed class LegFilterClosure
		{
			/// <summary>
			/// Holds one int, Threshold, which starts at 0 and adds no behaviour.
			/// </summary>
			public int Threshold;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public LegFilterClosure()
			{
			}
		}
	}
}
