using System.Runtime.CompilerServices;

namespace App.Codec
{
	internal partial class FlightRoute
	{
		private sealed class RowFilterClosure
		{
			/// <summary>
			/// Holds one int, Row, which starts at 0 and adds no behaviour.
			/// </summary>
			public int Row;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public RowFilterClosure()
			{
			}
		}
	}
}
