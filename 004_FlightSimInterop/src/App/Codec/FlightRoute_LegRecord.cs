/*
 * Carries one leg's data in public mutable fields: index, offset, code, name, position, headings,
 * track, speed, optional altitude and arc values. Two properties classify a record by its Code
 * string.
 */
using BeldaLor;
using System.Runtime.CompilerServices;

namespace App.Codec
{
	internal partial class FlightRoute
	{
		public class LegRecord
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public LegRecord()
			{
			}

			public int Index;

			public double Offset;

			public bool IsFirst;

			public bool IsBreak
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					// Exact, case-sensitive string equality, so a null or differently cased Code
					// gives false.
					return Code == "--";
				}
			}

			public bool HasClCode
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					// Also exact and case-sensitive; a Code of "cl" or null yields false.
					return Code == "CL";
				}
			}

			public bool IsFlagged;

			public string Code;

			public string TurnDirection;

			public string Name;

			public LegGeometry Geometry;

			public MapItem.MapItemType ItemType;

			/// <summary>
			/// Nullable, so code reading it must check HasValue first.
			/// </summary>
			public double? Altitude;

			public bool IsDirect;

			public double Latitude;

			public double Longitude;

			public double Heading;

			public double Track;

			public double Speed;

			public double EndLatitude;

			public double EndLongitude;

			public double Radius;

			public double HeadingIn;

			public double HeadingOut;
		}
	}
}
