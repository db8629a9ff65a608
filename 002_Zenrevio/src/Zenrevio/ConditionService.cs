using System;
using System.Collections.Generic;
using System.Linq;
using BeldaLor;

namespace ZenreVio
{
	/// <summary>
	/// The lateral path of the drawn route as a line through its straight-path points: gives how far a
	/// position lies off it (the FMS's cross-track deviation, DomainContext.UnregisterProcess).
	/// </summary>
	internal sealed class ConditionService
	{
		private readonly RouteItem[] points;

		public ConditionService(IEnumerable<RouteItem> points)
		{
			this.points = points.ToArray();
		}

		/// <summary>The distance (nm) from the position to the nearest part of the path; null without a path.</summary>
		public double? DetachPciture(double lat, double lon)
		{
			if (points.Length == 0)
				return null;
			double best = util.distance(lat, lon, points[0].lat, points[0].lon);
			for (int i = 1; i < points.Length; i++)
			{
				RouteItem from = points[i - 1], to = points[i];
				double length = util.distance(from.lat, from.lon, to.lat, to.lon);
				double toEnd = util.distance(lat, lon, to.lat, to.lon);
				best = Math.Min(best, toEnd);
				if (length <= 0)
					continue;
				double course = util.trueBearing(from.lat, from.lon, to.lat, to.lon);
				double along = util.distance(from.lat, from.lon, lat, lon) * Math.Cos((util.trueBearing(from.lat, from.lon, lat, lon) - course) * Math.PI / 180);
				// Abeam a segment the distance is the one across its track.
				if (along > 0 && along < length)
					best = Math.Min(best, Math.Abs(util.crossTrackError(from.lat, from.lon, course, lat, lon)));
			}
			return best;
		}
	}
}
