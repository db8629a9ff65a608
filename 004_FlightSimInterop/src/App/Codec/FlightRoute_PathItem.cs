/*
 * Describes one point of a drawn path: its type, position, index, distance, optional label and
 * optional turn geometry. The constructors chain, so the label, restriction and turn variants rely
 * on the basic position constructor or fill the same fields themselves. The turn constructor also
 * wraps headings and works out a missing turn direction.
 */
using BeldaLor;
using System.Runtime.CompilerServices;

namespace App.Codec
{
	internal partial class FlightRoute
	{
		public class PathItem
		{
			/// <summary>
			/// Uses the private constructor, so only ItemType is set; position, Index and Distance
			/// stay 0.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			public static PathItem CreateBreak()
			{
				return new PathItem(PathItemTypeEnum.PathBreak);
			}

			public double Latitude;

			public double Longitude;

			public PathItemTypeEnum ItemType;

			public bool IsCourse;

			/// <summary>
			/// The field initializer runs before every constructor body, so each item, breaks
			/// included, starts with Sequence 1.
			/// </summary>
			public int Sequence = 1;

			public double Distance;

			public string TurnDirection;

			public int Index;

			public float Radius;

			public float HeadingIn;

			public float HeadingOut;

			public string Label;

			public bool IsHold;

			public bool IsProcedural;

			public bool IsAltitudeLimited;

			public bool IsSpeedLimited;

			public double? TargetValue;

			private PathItem(PathItemTypeEnum legType)
			{
				ItemType = legType;
			}

			public PathItem(PathItemTypeEnum mapItemType, double lat1, double lon1, bool isFixed, int legSeqNb, double estimatedLegStartTime, bool isHold = false)
			{
				ItemType = mapItemType;
				Latitude = lat1;
				Longitude = lon1;
				IsCourse = isFixed;
				Index = legSeqNb;
				// The value passed as estimatedLegStartTime is stored in Distance.
				Distance = estimatedLegStartTime;
				IsHold = isHold;
			}

			public PathItem(double lat, double lon, string label, int legSeqNb)
			{
				ItemType = PathItemTypeEnum.Label;
				Latitude = lat;
				Longitude = lon;
				Label = label;
				Index = legSeqNb;
			}

			/// <summary>
			/// Takes Index and Offset from the record; a null record throws NullReferenceException,
			/// and isHold stays false.
			/// </summary>
			public PathItem(PathItemTypeEnum mapItemType, double lat1, double lon1, bool isFixed, LegRecord restrictions)
				: this(mapItemType, lat1, lon1, isFixed, restrictions.Index, restrictions.Offset)
			{
			}

			public PathItem(PathItemTypeEnum mapItemType, double lat1, double lon1, float inTrack, float outTrack, float radius, string direction, bool isFixed, int legSeqNb, double estimatedLegStartTime, bool isHold = false)
				: this(mapItemType, lat1, lon1, isFixed, legSeqNb, estimatedLegStartTime, isHold)
			{
				// Wrapped with GeoMath.Modulo against 360 before being narrowed to float.
				HeadingIn = (float)GeoMath.Modulo(inTrack, 360.0);
				HeadingOut = (float)GeoMath.Modulo(outTrack, 360.0);
				Radius = radius;
				// When no direction is given, it is derived from the raw tracks: a negative
				// HeadingDifference(outTrack, inTrack) gives "L", while zero or a positive value
				// gives "R".
				if (direction == null)
				{
					direction = ((!(GeoMath.HeadingDifference(outTrack, inTrack) < 0.0)) ? "R" : "L");
				}
				TurnDirection = direction;
			}

			/// <summary>
			/// Combines the record-based and turn-based forms: Index and Offset come from the
			/// record, and turn handling follows the constructor above.
			/// </summary>
			public PathItem(PathItemTypeEnum mapItemType, double lat1, double lon1, float inTrack, float outTrack, float radius, string direction, bool isFixed, LegRecord restrictions)
				: this(mapItemType, lat1, lon1, inTrack, outTrack, radius, direction, isFixed, restrictions.Index, restrictions.Offset)
			{
			}
		}
	}
}
