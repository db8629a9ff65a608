/*
 * Bundles legs, turn segments, and per-index distances and offsets into one object that can be
 * passed on as a unit. It mirrors the matching FlightRoute fields, and every field stays null
 * until assigned.
 */
using BeldaLor;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace App.Codec
{
	internal partial class FlightRoute
	{
		public class RouteResult
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public RouteResult()
			{
			}

			public MapLeg[] Legs;

			public Dictionary<int, TurnSegment> TurnSegments;

			public Dictionary<int, double> Distances;

			public Dictionary<int, double> Offsets;
		}
	}
}
