using System;
using System.Collections.Generic;
using BeldaLor;

namespace CyvoTor
{
	/// <summary>
	/// A holding pattern about a leg's fix: a racetrack of a turn to outbound, the outbound leg, a turn to
	/// inbound and the inbound leg back to the fix. The CDU HOLD page sets its course, turn, leg time or
	/// distance and EFC (an entered value clears the matching auto flag); the FMS draws it (evaluate,
	/// getRouteItems), flies it (process, getHoldingOp) and predicts the next fix crossing (nextFix).
	/// </summary>
	public class Holding
	{
		private const double bank = 25.0;

		private readonly double fixLat;
		private readonly double fixLon;

		/// <summary>The magnetic inbound course; while autoInbound it follows the course the route arrives on.</summary>
		public double inboundCourse;
		public bool autoInbound = true;
		public bool isRightTurn = true;

		/// <summary>The outbound leg in minutes; while autoLegTime 1 minute up to 14,000 ft and 1.5 above.</summary>
		public float? legTime;
		public bool autoLegTime = true;

		/// <summary>The outbound leg in nm, in place of a leg time.</summary>
		public double? distance;

		/// <summary>Expect further clearance time.</summary>
		public DateTime? EFC;

		/// <summary>Exit armed: the hold ends at the next fix crossing.</summary>
		public bool exiting;

		/// <summary>The hold was edited in the modified route.</summary>
		public bool hasMod;

		/// <summary>The hold speed (kt).</summary>
		public int bestSpeed;

		private readonly double[] endLat = new double[4];
		private readonly double[] endLon = new double[4];
		private readonly double[] endCourse = new double[4];
		private double centerLat1, centerLon1, centerLat2, centerLon2;
		private double radius;
		private double legLength;
		private int segment;

		public Holding(double fixLat, double fixLon, double inboundCourse, int bestSpeed)
		{
			this.fixLat = fixLat;
			this.fixLon = fixLon;
			this.inboundCourse = inboundCourse;
			this.bestSpeed = bestSpeed;
		}

		private string turnDirection
		{
			get { return isRightTurn ? "R" : "L"; }
		}

		/// <summary>
		/// Lays out the pattern for the speed (kt) and altitude (ft), arriving on the magnetic course; when
		/// active (the hold is being flown), the aircraft position also moves it on along the pattern.
		/// </summary>
		public void evaluate(double speed, double course, double altitude, bool active, double lat, double lon)
		{
			if (autoInbound)
				inboundCourse = course;
			if (autoLegTime)
				legTime = altitude > 14000 ? 1.5f : 1.0f;
			radius = util.turnRadius(Math.Max(speed, 1.0), bank, out double rate);
			legLength = distance ?? Math.Max(speed, 1.0) * legTime.GetValueOrDefault(1.0f) / 60.0;
			double inbound = MagDec.instance.magneticToTrue(inboundCourse, fixLat, fixLon);
			double side = isRightTurn ? 90.0 : -90.0;
			double outbound = (inbound + 180.0) % 360.0;
			// 0: the turn to outbound, ending abeam the fix; 1: the outbound leg; 2: the turn back to the
			// inbound track; 3: the inbound leg to the fix.
			util.translate(fixLat, fixLon, inbound + side, radius, out centerLat1, out centerLon1);
			util.translate(fixLat, fixLon, inbound + side, 2 * radius, out endLat[0], out endLon[0]);
			util.translate(endLat[0], endLon[0], outbound, legLength, out endLat[1], out endLon[1]);
			util.translate(endLat[1], endLon[1], outbound + side, radius, out centerLat2, out centerLon2);
			util.translate(endLat[1], endLon[1], outbound + side, 2 * radius, out endLat[2], out endLon[2]);
			endLat[3] = fixLat;
			endLon[3] = fixLon;
			endCourse[0] = endCourse[1] = outbound;
			endCourse[2] = endCourse[3] = inbound;
			if (active)
				process(lat, lon, inbound);
		}

		/// <summary>The pattern as drawn route items, from the fix round to the fix.</summary>
		public IEnumerable<RouteItem> getRouteItems()
		{
			yield return new RouteItem(RouteItem.ItemTypeEnum.TurnTo, endLat[0], endLon[0], null, (float)endCourse[3], (float)endCourse[0], (float)radius, turnDirection, null, 0, false);
			yield return new RouteItem(RouteItem.ItemTypeEnum.StraightPathTo, endLat[1], endLon[1], null, null, null, 0, false, false);
			yield return new RouteItem(RouteItem.ItemTypeEnum.TurnTo, endLat[2], endLon[2], null, (float)endCourse[1], (float)endCourse[2], (float)radius, turnDirection, null, 0, false);
			yield return new RouteItem(RouteItem.ItemTypeEnum.StraightPathTo, endLat[3], endLon[3], null, null, null, 0, false, false);
		}

		/// <summary>The course the aircraft should have at the fix: the inbound course (magnetic).</summary>
		public float? initialAnticipation()
		{
			return (float)inboundCourse;
		}

		/// <summary>The part of the pattern being flown, for the autopilot.</summary>
		public HoldingOp getHoldingOp()
		{
			bool isTurn = segment == 0 || segment == 2;
			return new HoldingOp
			{
				isTurn = isTurn,
				lat = endLat[segment],
				lon = endLon[segment],
				centerLat = segment == 0 ? centerLat1 : centerLat2,
				centerLon = segment == 0 ? centerLon1 : centerLon2,
				trueTrack = endCourse[segment],
				radius = radius,
				rightTurn = isRightTurn,
				exit = exiting
			};
		}

		/// <summary>
		/// Moves on to the next part of the pattern once the aircraft has passed the end of the one being
		/// flown; true when it moved. With the exit armed it stays on the inbound leg at the fix.
		/// </summary>
		public bool process(double lat, double lon, double trueTrack)
		{
			bool passed = Math.Abs(util.headingDelta(util.trueBearing(lat, lon, endLat[segment], endLon[segment]), endCourse[segment])) > 90.0;
			if (!passed || (exiting && segment == 3))
				return false;
			segment = (segment + 1) % 4;
			return true;
		}

		/// <summary>When the aircraft at the position and ground speed (kt) will next cross the fix.</summary>
		public DateTime nextFix(double lat, double lon, double groundSpeed, DateTime now)
		{
			double miles = util.distance(lat, lon, endLat[segment], endLon[segment]);
			for (int i = segment + 1; i < 4; i++)
				miles += i % 2 == 0 ? Math.PI * radius : legLength;
			return now.AddHours(miles / Math.Max(groundSpeed, 1.0));
		}
	}
}
