/*
 * Models a holding pattern anchored at a latitude/longitude fix, with an inbound course, a turn
 * direction, a speed ceiling and optional limits such as speed, altitude and radial offset. The
 * pattern's path is held as an array of segments, each either an arc or a straight leg, built on a
 * shared base whose virtual members return neutral defaults (false, null or TimeSpan.MinValue)
 * unless a subclass overrides them. The copy constructor reuses the main constructor for the
 * anchor and course, then copies the display flags, limits and segment state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace AlteLin
{
    public partial class HoldingPattern
    {
        private double latitude;

        private double longitude;

        /// <summary>
        /// Stays null until segments are assigned, and the copy constructor keeps a null array null
        /// rather than making an empty one.
        /// </summary>
        private PatternSegment[] segments;

        public int SequenceNumber;

        /// <summary>
        /// Position within segments, copied together with the array so a copy resumes on the same
        /// segment.
        /// </summary>
        private int currentIndex;

        private double inboundCourse;

        private bool isActive;

        public DateTime? EntryTime;

        public bool IsVisible = true;

        public bool ShowLabels = true;

        public bool IsTimed;

        public bool IsDme;

        public double? RadialOffset;

        public float? SpeedLimit;

        public double Altitude;

        public bool IsRightTurn;

        public bool IsFinalized;

        private double turnRadius;

        private double legLength;

        public bool IsSuspended;

        /// <summary>
        /// Both constructors here overwrite this value, so 220 applies only where neither runs.
        /// </summary>
        public int MaxHoldingSpeed = 220;

        public double TurnRadius
        {
            get => turnRadius;

            set { turnRadius = value; }
        }

        public double LegLength
        {
            get => legLength;

            set { legLength = value; }
        }

        /// <summary>
        /// True whenever RadialOffset holds a value, including 0.
        /// </summary>
        public bool HasRadialOffset
        {
            get => RadialOffset != null;
        }

        public HoldingPattern(
            double latitude,
            double longitude,
            bool isRightTurn,
            double inboundCourse,
            int maxHoldingSpeed)
        {
            IsRightTurn = isRightTurn;
            this.latitude = latitude;
            this.longitude = longitude;
            this.inboundCourse = inboundCourse;
            MaxHoldingSpeed = maxHoldingSpeed;
        }

        public HoldingPattern(HoldingPattern other)
            : this(other.latitude, other.longitude, other.IsRightTurn, other.inboundCourse, other.MaxHoldingSpeed)
        {
            ShowLabels = other.ShowLabels;
            IsVisible = other.IsVisible;
            RadialOffset = other.RadialOffset;
            SpeedLimit = other.SpeedLimit;
            Altitude = other.Altitude;
            // The copy gets a new array whose elements come from PatternSegment.Wrap, so adding or
            // removing segments in one pattern does not change the other's array.
            segments = other.segments == null
                ? null
                : other.segments.Select(segment => PatternSegment.Wrap(segment)).ToArray();
            SequenceNumber = other.SequenceNumber;
            currentIndex = other.currentIndex;
            MaxHoldingSpeed = other.MaxHoldingSpeed;
        }

        private partial class PatternSegment
        {
            internal SegmentKind Kind;

            /// <summary>
            /// Default for segments without containment logic: no position counts as inside.
            /// </summary>
            internal virtual bool IsInsideSegment(
              double latitude,
              double longitude,
              double speed)
            {
                return false;
            }

            internal virtual BeldaLor.RouteItem ToRouteItem()
            {
                return null;
            }

            internal virtual BeldaLor.HoldingOp ToHoldingOp()
            {
                return null;
            }

            internal virtual void Advance(
              double latitude,
              double longitude)
            {
            }

            /// <summary>
            /// Protected, so a segment is created only through a subclass, which fixes its Kind.
            /// </summary>
            protected PatternSegment(
              SegmentKind kind)
            {
                Kind = kind;
            }

            internal virtual TimeSpan GetTimeToFly(
              double latitude,
              double longitude,
              double speed)
            {
                // TimeSpan.MinValue marks "no estimate" for segments without their own timing.
                return TimeSpan.MinValue;
            }

            internal virtual double[] GetCoordinates()
            {
                return null;
            }

            /// <summary>
            /// Records what a segment leads to once it is flown: the next leg, or a switch to the
            /// inbound or outbound side.
            /// </summary>
            public enum SegmentKind
            {
                NextLeg,
                GotoInbound,
                GotoOutbound
            }
        }

        private class ArcSegment : PatternSegment
        {
            private double pivotLatitude;

            private double pivotLongitude;

            internal double CenterLatitude;

            internal double CenterLongitude;

            private bool turnsRight;

            internal double StartAngle;

            internal double EndAngle;

            private double radius;

            /// <summary>
            /// endAngle comes before startAngle in the parameter list, and the copy constructor
            /// passes them in that same order.
            /// </summary>
            internal ArcSegment(
              double centerLatitude,
              double centerLongitude,
              double pivotLatitude,
              double pivotLongitude,
              bool turnsRight,
              double endAngle,
              double startAngle,
              double radius,
              SegmentKind kind = SegmentKind.NextLeg)
              : base(kind)
            {
                CenterLatitude = centerLatitude;
                CenterLongitude = centerLongitude;
                this.pivotLatitude = pivotLatitude;
                this.pivotLongitude = pivotLongitude;
                this.turnsRight = turnsRight;
                // C# % keeps the sign of the dividend: 370 becomes 10 and 720 becomes 0, but -30
                // stays -30, so stored angles lie strictly between -360 and 360 rather than in
                // 0–360.
                StartAngle = startAngle % 360d;
                EndAngle = endAngle % 360d;
                this.radius = radius;
            }

            internal ArcSegment(ArcSegment other)
            : this(other.CenterLatitude, other.CenterLongitude, other.pivotLatitude, other.pivotLongitude, other.turnsRight, other.EndAngle, other.StartAngle, other.radius, other.Kind)
            {
            }
        }

        private class StraightSegment : PatternSegment
        {
            internal double Latitude;

            internal double Longitude;

            internal double Course;

            public StraightSegment(
              double latitude,
              double longitude,
              double course,
              SegmentKind kind = SegmentKind.NextLeg)
              : base(kind)
            {
                Latitude = latitude;
                Longitude = longitude;
                Course = course;
            }

            public StraightSegment(
              StraightSegment other)
              : this(other.Latitude, other.Longitude, other.Course)
            {
            }
        }
    }
}
