using System.Runtime.CompilerServices;

namespace App.Codec
{
	internal partial class FlightRoute
	{
		private sealed class ItemFilterClosure
		{
			/// <summary>
			/// Holds one int, Target, which starts at 0 and adds no behaviour.
			/// </summary>
			public int Target;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ItemFilterClosure()
			{
			}
		}
	}
}
