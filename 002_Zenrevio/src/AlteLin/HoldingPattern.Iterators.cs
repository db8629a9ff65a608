using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace AlteLin
{
    public partial class HoldingPattern
    {
        private sealed partial class ArcSegmentIterator : IEnumerable,
            IDisposable,
            IEnumerator,
            IEnumerable<PatternSegment>,
            IEnumerator<PatternSegment>
        {
            private int state;
            private PatternSegment current;
            private int threadId;
            private double course;
            public double courseArgument;
            public HoldingPattern owner;
            private double distance;
            public double distanceArgument;
            private double speed;
            public double speedArgument;
            private double limit;
            public double limitArgument;
            private double turnLatitude;
            private double turnLongitude;
            private IEnumerator<PatternSegment> remaining;

            [DebuggerHidden]
            public ArcSegmentIterator(int initialState)
            {
                state = initialState;
                // Records the creating thread when the iterator is constructed.
                threadId = Environment.CurrentManagedThreadId;
            }

            /// <summary>
            /// This is a hand-written iterator state machine. 0 is the start, 1 and 2 resume after
            /// each yielded segment, 3 resumes forwarding, -1 is running or finished, and -3 is
            /// forwarding. If any step throws, done stays false and the finally block disposes the
            /// iterator.
            /// </summary>
            bool IEnumerator.MoveNext()
            {
                bool done = false;

                try
                {
                    HoldingPattern r = owner;
                    double pivotLatitude, pivotLongitude, radius, abeamLatitude, abeamLongitude, width;

                    switch (state)
                    {
                        case 0:
                            state = -1;

                            // Gives up with no segments when the course is within 5 degrees of the
                            // reciprocal of Heading (difference above 175). Nothing is yielded in
                            // that case, and the state is already -1, so later MoveNext calls also
                            // return false.
                            if (Math.Abs(AngleMath.AngleDifference(course, r.Heading - 180d)) > 175d)
                            {
                                done = true;
                                return false;
                            }

                            // Offsets to the holding side: +90 degrees from Heading for right
                            // turns and -90 for left ones.
                            AngleMath.OffsetLatLongByDistance(r.latitude, r.longitude, r.Heading + (r.IsRightTurn ? 90 : -90), distance, out abeamLatitude, out abeamLongitude);

                            AngleMath.TurnCentre(r.latitude, r.longitude, course, r.Heading, r.IsRightTurn ? "R" : "L", speed, 25d, out turnLatitude, out turnLongitude, out pivotLatitude, out pivotLongitude, out radius);

                            // The radius is stored as an absolute value because TurnCentre's out
                            // radius is not assumed to be positive. The course is passed as the
                            // end angle and Heading as the start angle, matching ArcSegment's
                            // endAngle-before-startAngle parameter order.
                            current = new ArcSegment(turnLatitude, turnLongitude, pivotLatitude, pivotLongitude, r.IsRightTurn, course, r.Heading, Math.Abs(radius), PatternSegment.SegmentKind.NextLeg);

                            state = 1;
                            done = true;
                            return true;

                        case 1:
                            state = -1;
                            // The racetrack width is the turn centre's lateral offset from the
                            // inbound track plus the requested distance. The return turn is a half
                            // circle whose diameter is that width, so its centre sits at width / 2
                            // and it ends at the full width.
                            width = Math.Abs(AngleMath.CrossTrackDistance(r.latitude, r.longitude, r.Heading, turnLatitude, turnLongitude)) + distance;

                            AngleMath.OffsetLatLongByDistance(turnLatitude, turnLongitude, r.Heading + (r.IsRightTurn ? 90 : -90), width / 2d, out pivotLatitude, out pivotLongitude);

                            // This overwrites turnLatitude/turnLongitude, so the pivot must be
                            // computed first from the old turn centre, as it is on the line above.
                            AngleMath.OffsetLatLongByDistance(turnLatitude, turnLongitude, r.Heading + (r.IsRightTurn ? 90 : -90), width, out turnLatitude, out turnLongitude);

                            // It sweeps from Heading + 180 to Heading, a 180 degree turn, with
                            // radius width / 2 to match the pivot offset above.
                            current = new ArcSegment(turnLatitude, turnLongitude, pivotLatitude, pivotLongitude, r.IsRightTurn, r.Heading, r.Heading + 180d, width / 2d, PatternSegment.SegmentKind.GotoOutbound);

                            state = 2;
                            done = true;
                            return true;

                        case 2:
                            state = -1;
                            // The first segment of the continuation is dropped so the segments
                            // yielded here are not followed by a duplicate of that opening piece.
                            // State -3 marks that the iterator is now forwarding items from
                            // remaining.
                            remaining = r.BuildContinuation(distance, limit).Skip(1).GetEnumerator();
                            state = -3;
                            break;

                        case 3:
                            state = -3;
                            break;

                        default:
                            done = true;
                            return false;
                    }

                    if (remaining.MoveNext())
                    {
                        current = remaining.Current;
                        state = 3;
                        done = true;
                        return true;
                    }

                    Finish();
                    remaining = null;
                    done = true;
                    return false;
                }
                finally
                {
                    if (!done)
                        ((IDisposable)this).Dispose();
                }
            }

            PatternSegment IEnumerator<PatternSegment>.Current
            {
                [DebuggerHidden]
                get
                {
                    return current;
                }
            }

            [DebuggerHidden]
            void IEnumerator.Reset()
            {
                // These iterators are single pass. Build a new sequence instead of resetting one.
                throw new NotSupportedException();
            }

            object IEnumerator.Current
            {
                [DebuggerHidden]
                get
                {
                    return current;
                }
            }

            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<PatternSegment>)this).GetEnumerator();
            }
        }

        private sealed partial class StraightSegmentIterator : IEnumerable,
            IDisposable,
            IEnumerator,
            IEnumerable<PatternSegment>,
            IEnumerator<PatternSegment>
        {
            private int state;
            private PatternSegment current;
            private int threadId;
            public HoldingPattern owner;
            private double distance;
            public double distanceArgument;
            private double course;
            public double courseArgument;
            private double speed;
            public double speedArgument;
            private double limit;
            public double limitArgument;
            private double turnLatitude;
            private double turnLongitude;
            private double arcLatitude;
            private double arcLongitude;
            private double arcRadius;
            private IEnumerator<PatternSegment> remaining;

            [DebuggerHidden]
            public StraightSegmentIterator(int initialState)
            {
                state = initialState;
                threadId = Environment.CurrentManagedThreadId;
            }

            /// <summary>
            /// The states are the same as in ArcSegmentIterator. Case 0 either yields the straight
            /// lead-in and resumes at 1, or falls through to the arc. Case 1 yields that arc, and
            /// later states forward the continuation.
            /// </summary>
            bool IEnumerator.MoveNext()
            {
                bool done = false;

                try
                {
                    HoldingPattern r = owner;
                    double crossLatitude, crossLongitude, abeamLatitude, abeamLongitude, legLatitude, legLongitude, angle, available, length;
                    bool advance = false;

                    switch (state)
                    {
                        case 0:
                            state = -1;

                            AngleMath.OffsetLatLongByDistance(r.latitude, r.longitude, r.Heading + (r.IsRightTurn ? 90 : -90), distance, out abeamLatitude, out abeamLongitude);
                            angle = Math.Abs(AngleMath.AngleDifference(course, r.Heading - 180d));
                            // The straight-segment variant cuts off at 170 degrees, not 175, so a
                            // course between 170 and 175 degrees off the reciprocal still gets an
                            // arc-only entry from the other iterator.
                            if (angle > 170d)
                            {
                                done = true;
                                return false;
                            }

                            AngleMath.TurnCentreFromCrossPointTurnCircleCentreAngle(r.latitude, r.longitude, course, abeamLatitude, abeamLongitude, r.Heading, out crossLatitude, out crossLongitude);
                            available = AngleMath.DistanceBetweenPoints(r.latitude, r.longitude, crossLatitude, crossLongitude);
                            length = AngleMath.Mach2TAS(angle, speed, 25d);

                            // The lead-in is clamped so it never runs past the cross point. When
                            // it is clamped, length equals available and no straight leg is
                            // yielded; the sequence opens directly with the arc.
                            if (length > available)
                                length = available;

                            AngleMath.OffsetLatLongByDistance(crossLatitude, crossLongitude, course, -length, out legLatitude, out legLongitude);
                            AngleMath.OffsetLatLongByDistance(crossLatitude, crossLongitude, r.Heading + 180d, length, out turnLatitude, out turnLongitude);
                            AngleMath.CircleMidpoint(legLatitude, legLongitude, course, speed, turnLatitude, turnLongitude, r.Heading + 180d, true, out arcLatitude, out arcLongitude, out arcRadius);

                            // This is an exact double comparison. It only matches when the clamp
                            // above fired, because then length was assigned from available itself.
                            if (length != available)
                            {
                                current = new StraightSegment(legLatitude, legLongitude, course, PatternSegment.SegmentKind.NextLeg);
                                state = 1;
                                done = true;
                                return true;
                            }

                            break;

                        case 1:
                            state = -1;
                            break;

                        case 2:
                            state = -1;
                            // The first continuation segment is skipped, the same as in
                            // ArcSegmentIterator, and forwarding starts in state -3.
                            remaining = r.BuildContinuation(distance, limit).Skip(1).GetEnumerator();
                            state = -3;
                            advance = true;
                            break;

                        case 3:
                            state = -3;
                            advance = true;
                            break;

                        default:
                            done = true;
                            return false;
                    }

                    // advance is false only on the paths from state 0 or 1, so the outbound arc is
                    // yielded exactly once, before any continuation segment.
                    if (!advance)
                    {
                        // Math.Abs keeps the stored radius nonnegative whatever sign
                        // CircleMidpoint returns.
                        current = new ArcSegment(turnLatitude, turnLongitude, arcLatitude, arcLongitude, r.IsRightTurn, course, r.Heading + 180d, Math.Abs(arcRadius), PatternSegment.SegmentKind.GotoOutbound);
                        state = 2;
                        done = true;
                        return true;
                    }

                    if (remaining.MoveNext())
                    {
                        current = remaining.Current;
                        state = 3;
                        done = true;
                        return true;
                    }

                    Finish();
                    remaining = null;
                    done = true;
                    return false;
                }
                finally
                {
                    if (!done)
                        ((IDisposable)this).Dispose();
                }
            }

            PatternSegment IEnumerator<PatternSegment>.Current
            {
                [DebuggerHidden]
                get
                {
                    return current;
                }
            }

            [DebuggerHidden]
            void IEnumerator.Reset()
            {
                throw new NotSupportedException();
            }

            object IEnumerator.Current
            {
                [DebuggerHidden]
                get
                {
                    return current;
                }
            }

            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<PatternSegment>)this).GetEnumerator();
            }
        }
    }
}
