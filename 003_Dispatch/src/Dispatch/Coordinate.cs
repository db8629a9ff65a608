/*
 * Provides geographic positions with distance, bearing, projection and closest-approach
 * calculations. A Coordinate stores a reference latitude and longitude with the cosine of that
 * latitude, and hands out Position values bound to it. Most methods hold no arithmetic of their
 * own: each asks Module1.Invoke for an object by an integer key, casts it to a private delegate
 * type matching its own signature, and calls it with the instance as the first argument.
 * closestApproach computes in place, building on DistanceTo and BearingTo.
 */
using System;
using System.Runtime.CompilerServices;

namespace Dispatch
{
	internal class Coordinate
	{
		private double latitude;

		private double longitude;

		/// <summary>
		/// Cosine of the latitude, computed once at construction.
		/// </summary>
		private double cosLatitude;

		public Coordinate(double latitude, double longitude)
		{
			this.latitude = latitude;
			this.longitude = longitude;
			// Converts degrees to radians before taking the cosine, so latitude 60 gives 0.5 and
			// latitude 90 gives about zero.
			cosLatitude = Math.Cos(latitude * 3.141592653589793 / 180d);
		}

		/// <summary>
		/// The arguments, not this instance's own latitude and longitude, become the position's
		/// coordinates; only the reference to this Coordinate is carried over.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Coordinate.Position ToPosition(double latitude, double longitude)
		{
			return new Coordinate.Position(latitude, longitude, this);
		}

		/// <summary>
		/// Casts the looked-up object to TrackHandler and forwards every argument, with this first;
		/// an object of another type throws InvalidCastException at the cast, and the rethrow
		/// passes any exception on unchanged.
		/// </summary>
		public bool TryProject(double latitude, double longitude, double heading, double range, double scale, out double[] result)
		{
			try
			{
				return ((TrackHandler)Module1.Invoke.Invoke(3605))(this, latitude, longitude, heading, range, scale, out result);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Same lookup-and-forward pattern, with an extra rotation argument through
		/// ExtendedTrackHandler.
		/// </summary>
		public bool TryProject(double latitude, double longitude, double heading, double range, double scale, double rotation, out double[] result)
		{
			try
			{
				return ((ExtendedTrackHandler)Module1.Invoke.Invoke(3606))(this, latitude, longitude, heading, range, scale, rotation, out result);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Unlike the other overloads, scale is a float here, and the handler receives it as a
		/// float.
		/// </summary>
		public bool TryProjectScaled(double latitude, double longitude, double heading, float scale, out double[] result)
		{
			try
			{
				return ((ScaledTrackHandler)Module1.Invoke.Invoke(3607))(this, latitude, longitude, heading, scale, out result);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// A value type, so copies carry their own latitude and longitude but share the Coordinate
		/// reference. Handlers receive ref this, so they work on this instance rather than a copy,
		/// which lets the setters write back.
		/// </summary>
		public struct Position
		{
			private Coordinate coordinate;

			public double Latitude;

			public double Longitude;

			public double Easting
			{
				get
				{
					try
					{
						return ((EastingGetter)Module1.Invoke.Invoke(3608))(ref this);
					}
					catch
					{
						throw;
					}
				}
				set
				{
					try
					{
						((EastingSetter)Module1.Invoke.Invoke(3609))(ref this, value);
					}
					catch
					{
						throw;
					}
				}
			}

			public double Northing
			{
				get
				{
					try
					{
						return ((NorthingGetter)Module1.Invoke.Invoke(3610))(ref this);
					}
					catch
					{
						throw;
					}
				}
				set
				{
					try
					{
						((NorthingSetter)Module1.Invoke.Invoke(3611))(ref this, value);
					}
					catch
					{
						throw;
					}
				}
			}

			/// <summary>
			/// Binds the position to coordinate at latitude 0 and longitude 0 by assigning this
			/// from the full constructor.
			/// </summary>
			internal Position(Coordinate coordinate)
			{
				this = new Position(0.0, 0.0, coordinate);
			}

			internal Position(double latitude, double longitude, Coordinate coordinate)
			{
				Latitude = latitude;
				Longitude = longitude;
				this.coordinate = coordinate;
			}

			/// <summary>The names the server's callers (BeldaLor.Reference) use for this position's members.</summary>
			public double lat => Latitude;

			public double lon => Longitude;

			public double distance(Position other) => DistanceTo(other);

			public double trueHeading(Position other) => BearingTo(other);

			/// <summary>
			/// result is overwritten through TryMoveTo's out parameter even when the call returns
			/// false, so the caller's earlier value is lost.
			/// </summary>
			public bool courseToDME(double distance, double bearing, Position reference, ref Position result) => TryMoveTo(distance, bearing, reference, out result);

			/// <summary>
			/// Closest point of approach of two aircraft flying straight on: this one at track and
			/// speed (kt), the other from its position at otherTrack and otherSpeed. time is in
			/// seconds from now (negative when they are moving apart), distance in the unit of
			/// DistanceTo.
			/// </summary>
			public void closestApproach(Position other, double track, double speed, double otherTrack, double otherSpeed, ref double time, ref double distance)
			{
				// Splits the range into east (x) and north (y) components, with the bearing
				// measured clockwise from north.
				double range = DistanceTo(other);
				double bearing = BearingTo(other) * Math.PI / 180.0;
				double rx = range * Math.Sin(bearing), ry = range * Math.Cos(bearing);
				// Relative velocity, the other aircraft's minus this one's, in the same east and
				// north frame.
				double vx = otherSpeed * Math.Sin(otherTrack * Math.PI / 180.0) - speed * Math.Sin(track * Math.PI / 180.0);
				double vy = otherSpeed * Math.Cos(otherTrack * Math.PI / 180.0) - speed * Math.Cos(track * Math.PI / 180.0);
				double v2 = vx * vx + vy * vy;
				// Minimizes the length of r + v·t, giving t = -(r·v)/|v|². When tracks and speeds
				// are equal, v2 is 0 and the gap never changes, so time is 0 and distance is the
				// current range. Example: the other is 10 due north, this one flies track 0 at 100
				// and the other track 180 at 100; then vy = -200, hours = 2000/40000 = 0.05, time
				// is 180 s and distance is 0.
				double hours = v2 > 0.0 ? -(rx * vx + ry * vy) / v2 : 0.0;
				// hours is the range unit per speed unit; multiplying by 3600 turns hours into
				// seconds.
				time = hours * 3600.0;
				// Separation at the time of closest approach, which is the relative position
				// advanced by v·hours.
				distance = Math.Sqrt(Math.Pow(rx + vx * hours, 2) + Math.Pow(ry + vy * hours, 2));
			}

			public double DistanceTo(Position other)
			{
				try
				{
					return ((DistanceHandler)Module1.Invoke.Invoke(3612))(ref this, other);
				}
				catch
				{
					throw;
				}
			}

			public double BearingTo(Position other)
			{
				try
				{
					return ((BearingHandler)Module1.Invoke.Invoke(3613))(ref this, other);
				}
				catch
				{
					throw;
				}
			}

			public bool TryMoveTo(double distance, double bearing, Position reference, out Position result)
			{
				try
				{
					return ((TryMoveHandler)Module1.Invoke.Invoke(3614))(ref this, distance, bearing, reference, out result);
				}
				catch
				{
					throw;
				}
			}

			private Position Translate(double deltaX, double deltaY)
			{
				try
				{
					return ((OffsetHandler)Module1.Invoke.Invoke(3615))(ref this, deltaX, deltaY);
				}
				catch
				{
					throw;
				}
			}

			public void SolveDirect(Position other, double firstDistance, double firstBearing, double secondDistance, double secondBearing, out double resultX, out double resultY)
			{
				try
				{
					((SolveDirectHandler)Module1.Invoke.Invoke(3616))(ref this, other, firstDistance, firstBearing, secondDistance, secondBearing, out resultX, out resultY);
				}
				catch
				{
					throw;
				}
			}

			/// <summary>
			/// A two-component vector whose Add, Create and Dot also go through the key lookup.
			/// </summary>
			private struct Offset
			{
				public double X;

				public double Y;

				public Offset(double x, double y)
				{
					X = x;
					Y = y;
				}

				[SpecialName]
				public static Position.Offset Add(Offset left, Offset right)
				{
					try
					{
						return ((AddHandler)Module1.Invoke.Invoke(3617))(left, right);
					}
					catch
					{
						throw;
					}
				}

				public static Position.Offset Create(double x, double y)
				{
					try
					{
						return ((CreateHandler)Module1.Invoke.Invoke(3618))(x, y);
					}
					catch
					{
						throw;
					}
				}

				public double Dot(Offset other)
				{
					try
					{
						return ((DotHandler)Module1.Invoke.Invoke(3619))(ref this, other);
					}
					catch
					{
						throw;
					}
				}

				private delegate Offset AddHandler(Offset left, Offset right);

				private delegate Offset CreateHandler(double x, double y);

				private delegate double DotHandler(ref Offset self, Offset other);
			}

			/// <summary>
			/// The delegate shapes that lookup results are cast to, each taking the Position by ref
			/// as its first parameter.
			/// </summary>
			private delegate double EastingGetter(ref Position self);

			private delegate void EastingSetter(ref Position self, double value);

			private delegate double NorthingGetter(ref Position self);

			private delegate void NorthingSetter(ref Position self, double value);

			private delegate double DistanceHandler(ref Position self, Position other);

			private delegate double BearingHandler(ref Position self, Position other);

			private delegate bool TryMoveHandler(ref Position self, double distance, double bearing, Position reference, out Position result);

			private delegate Position OffsetHandler(ref Position self, double deltaX, double deltaY);

			private delegate void SolveDirectHandler(ref Position self, Position other, double firstDistance, double firstBearing, double secondDistance, double secondBearing, out double resultX, out double resultY);
		}

		/// <summary>
		/// The delegate shapes for Coordinate's projections, each taking the Coordinate instance as
		/// its first parameter.
		/// </summary>
		private delegate bool TrackHandler(Coordinate self, double latitude, double longitude, double heading, double range, double scale, out double[] result);

		private delegate bool ExtendedTrackHandler(Coordinate self, double latitude, double longitude, double heading, double range, double scale, double rotation, out double[] result);

		private delegate bool ScaledTrackHandler(Coordinate self, double latitude, double longitude, double heading, float scale, out double[] result);
	}
}
