/*
 * Stores one segment of a route in one of two forms. With IsArc true, it keeps a point, a start
 * time and a distance. With IsArc false, it keeps a turn with its centre, radius, in and out
 * headings and direction. The turn form calls Refresh only after every field is set, so Refresh
 * sees complete values. The MapLeg constructor picks the form from the leg's itemType.
 */
using BeldaLor;
using System;
using System.Runtime.CompilerServices;

namespace App.Codec
{
	internal partial class FlightRoute
	{
		public partial class TurnSegment
		{
			private bool isArc;

			private double lat;

			private double lon;

			private double startTime;

			private double centerLat;

			private double centerLon;

			private double radius;

			private double headingOut;

			private double headingIn;

			private string turnDirection;

			private double distance;

			public bool IsArc
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return isArc;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				private set
				{
					isArc = value;
				}
			}

			public double Distance
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return distance;
				}
				[MethodImpl(MethodImplOptions.NoInlining)]
				private set
				{
					distance = value;
				}
			}

			internal TurnSegment(double distance, double lat, double lon, double startTime)
			{
				// Stores the values as given without checks; centre, radius and headings stay 0.
				IsArc = true;
				Distance = distance;
				this.lat = lat;
				this.lon = lon;
				this.startTime = startTime;
			}

			internal TurnSegment(double distance, double centerLat, double centerLon, double radius, double headingIn, double headingOut, string turnDirection)
			{
				IsArc = false;
				Distance = distance;
				this.centerLat = centerLat;
				this.centerLon = centerLon;
				this.radius = radius;
				this.turnDirection = turnDirection;
				this.headingOut = headingOut;
				this.headingIn = headingIn;
				// Called last so that Refresh reads the centre, radius, headings and direction
				// just assigned.
				Refresh();
			}

			internal TurnSegment(MapLeg mapLeg, double? distance = null)
			{
				// For any itemType other than Leg or TurnTo, neither branch runs, so IsArc is
				// false and every field keeps its default.
				if (mapLeg.itemType == PathItemTypeEnum.Leg)
				{
					if (!distance.HasValue)
					{
						// A Leg needs an explicit distance; passing none throws instead of
						// defaulting to 0.
						throw new ArgumentNullException("distance");
					}
					IsArc = true;
					lat = mapLeg.lat;
					lon = mapLeg.lon;
					startTime = mapLeg.startTime;
					Distance = distance.Value;
				}
				else if (mapLeg.itemType == PathItemTypeEnum.TurnTo)
				{
					IsArc = false;
					lat = mapLeg.lat;
					lon = mapLeg.lon;
					radius = mapLeg.radius;
					headingOut = mapLeg.turnHeadingOut;
					headingIn = mapLeg.turnHeadingIn;
					turnDirection = mapLeg.turnDirection;
					// The centre lies at distance radius from the turn point, at a right angle to
					// the outbound heading: +90 for "R" and -90 for anything else, including null.
					// For example, headingOut 30 with "R" projects along bearing 120.
					GeoMath.ProjectPoint(lat, lon, headingOut + 90 * ((turnDirection == "R") ? 1 : (-1)), radius, out centerLat, out centerLon);
					Refresh();
				}
			}
		}
	}
}
