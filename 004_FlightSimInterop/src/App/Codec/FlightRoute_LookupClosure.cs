using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace App.Codec
{
	internal partial class FlightRoute
	{
		/// <summary>
		/// Lets one lambda see the record lookup, the turn segments and a record filter together;
		/// all are shared by reference.
		/// </summary>
		private sealed class LookupClosure
		{
			public Dictionary<int, LegRecord> RecordsByIndex;

			public Dictionary<int, TurnSegment> TurnSegments;

			public Func<LegRecord, bool> RecordFilter;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public LookupClosure()
			{
			}
		}
	}
}
