using System.Runtime.CompilerServices;

namespace App.Codec
{
	internal partial class FlightRoute
	{
		private sealed class IndexFilterClosure
		{
			/// <summary>
			/// Holds one int, Index, which starts at 0 and adds no behaviour.
			/// </summary>
			public int Index;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public IndexFilterClosure()
			{
			}
		}
	}
}
