/*
 * Builds a set of AirplaneModel profiles from a route, the current and target altitudes and a list
 * of altitude constraints, then answers distance-based queries against them. The constructor picks
 * restrictions from the holders or their fallbacks and splits the typed constraints into a leading
 * mandatory run, a following optional run and the rest. From these it builds up to three pieces: a
 * forward profile, a braking profile and a residual profile that continues from the braking
 * profile's last segment. It then evaluates the profiles at the holder indices and merges the
 * resulting points with the untyped constraints into a clearance list sorted by descending
 * altitude, which the later queries read. Assigning Markers clears that list and IsOverLimit.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlteLin

{
    public partial class SpeedProfile
    {


        /// <summary>
        /// Built only when a target exists, it lies more than 500 above the current altitude, and
        /// suppressForward is false; otherwise null.
        /// </summary>
        internal AirplaneModel ForwardProfile;
        /// <summary>
        /// Built only when optional middle constraints survive filtering or an airport is given;
        /// queries below return null, false or nothing when it is null.
        /// </summary>
        internal AirplaneModel BrakingProfile;

        /// <summary>
        /// Starts from the braking profile's last segment and uses the trailing constraints; stays
        /// null unless that segment's LegSpeed is positive and a target altitude is still set.
        /// </summary>
        internal AirplaneModel ResidualProfile;
        internal double? DecelerationSpeed;

        internal Scenario Mode;
        public OptionalLimits ScheduleTimetable;



        private List<_l3OIZo7GTC4XCexTtxTwtadR1pC> _markers;
        private _jXaEhP4msteEA8ZatgTA4sOsXBJ _context;

        /// <summary>
        /// Braking first DistanceNm minus forward last LegSpeed, stored only when positive; the
        /// same condition sets IsOverLimit.
        /// </summary>
        public double? SlackDistance;

        /// <summary>
        /// Keeps the target as passed in, even if the constructor later replaces its working target
        /// with a marker's Steps.
        /// </summary>
        private int? _targetAltitude;

        /// <summary>
        /// Sorted by descending altitude; null after Markers is assigned until the constructor or
        /// ApplySpeedRange rebuilds it.
        /// </summary>
        private List<Clearance> _clearances;
        private _01nlLSH3W3Encb4JazXiFCi8lXC _combinedRestriction;
        private _01nlLSH3W3Encb4JazXiFCi8lXC _primaryRestriction;
        private _01nlLSH3W3Encb4JazXiFCi8lXC _secondaryRestriction;
        /// <summary>
        /// Out distance from ForwardProfile.Evaluate at the primary holder's Index, kept only when
        /// that call returns zero or more.
        /// </summary>
        private double? _transitionDistance;

        private Quantity _quantity;
        public bool IsOverLimit;

        /// <summary>
        /// Passed to CreateBrakeCommand by IsWithinRange.
        /// </summary>
        private double _interval;
        /// <summary>
        /// Static, so each new SpeedProfile replaces the route seen by every instance.
        /// </summary>
        public static IInterpolationModel CurrentRoute;

        public List<_l3OIZo7GTC4XCexTtxTwtadR1pC> Markers
        {
            get
            {
                return this._markers;
            }
            set
            {
                this._markers = value;
                if (this._markers != null)
                {
                    // List.Sort works in place, so the caller's list is reordered too, and equal
                    // Start values may swap.
                    this._markers.Sort((_l3OIZo7GTC4XCexTtxTwtadR1pC aa, _l3OIZo7GTC4XCexTtxTwtadR1pC bb) => aa.Start.CompareTo(bb.Start));
                }
                // Assigning after construction discards the computed flag and clearances; the
                // constructor assigns before computing both, so its reset is harmless.
                this.IsOverLimit = false;
                this._clearances = null;
            }
        }

        /// <summary>
        /// Lazily projects each braking segment into a Clearance with its distance rounded to a
        /// whole number, flagged when DistanceNm is at most StartAltitude + 0.5. Each enumeration
        /// recomputes it.
        /// </summary>
        private IEnumerable<Clearance> BrakingClearances
        {
            get
            {
                if (this.BrakingProfile != null && this.BrakingProfile.Segments != null)
                {
                    return (from aa in this.BrakingProfile.Segments
                            select new Clearance
                            {
                                _wbByi9ADwA2ReNgBM7j6m7gXCYw = aa._R1nBRdf8C5ZcYZjOAndmao5zLDX,
                                _eMkb0zInk4QkZOPcQ4E797SwH9I = Math.Round(aa.DistanceNm),
                                _BxMocByuUUid46m5d7FPX7PRR9B = aa.DistanceNm <= this.BrakingProfile.StartAltitude + 0.5,
                                _MImHE16LNFAjz1RN3WAxrYXcNfN = aa.TrackAngle
                            });
                }
                return null;
            }
        }

        /// <summary>
        /// Same projection over the forward segments, but the flag is still measured against the
        /// braking profile's StartAltitude.
        /// </summary>
        private IEnumerable<Clearance> ForwardClearances
        {
            get
            {
                if (this.ForwardProfile != null && this.ForwardProfile.Segments != null)
                    return from aa in this.ForwardProfile.Segments
                           select new Clearance
                           {
                               _wbByi9ADwA2ReNgBM7j6m7gXCYw = aa._R1nBRdf8C5ZcYZjOAndmao5zLDX,
                               _eMkb0zInk4QkZOPcQ4E797SwH9I = Math.Round(aa.DistanceNm),
                               _BxMocByuUUid46m5d7FPX7PRR9B = aa.DistanceNm <= this.BrakingProfile.StartAltitude + 0.5,
                               _MImHE16LNFAjz1RN3WAxrYXcNfN = aa.TrackAngle
                           };

                return null;
            }
        }


        public SpeedProfile(IInterpolationModel route, Quantity quantity, double currentAltitude, double speed, int? targetAltitude, bool suppressForward, _01nlLSH3W3Encb4JazXiFCi8lXC primaryFallback, _01nlLSH3W3Encb4JazXiFCi8lXC combinedFallback, _01nlLSH3W3Encb4JazXiFCi8lXC secondaryFallback, ValueHolder primaryHolder, ValueHolder secondaryHolder, ValueHolder decelerationHolder, Scenario mode, IEnumerable<AltitudeConstraint> constraints, double interval, Airport airport, Dictionary<int, double> firstTable, Dictionary<int, double> secondTable, List<_l3OIZo7GTC4XCexTtxTwtadR1pC> markers)
        {
            // The target held here feeds the middle-run filter and the later profile builds; a
            // marker's Steps may replace it before the braking profile is built.
            LimitCapture limitCapture = new LimitCapture();
            limitCapture.TargetAltitude = targetAltitude;
            CurrentRoute = route;
            _targetAltitude = limitCapture.TargetAltitude;
            _quantity = quantity;
            Mode = mode;
            _interval = interval;

            // A null target makes every lifted comparison false, so the fallback is chosen.
            // Primary is tested before secondary, so a target below both indices takes the primary
            // reference.
            if (primaryHolder != null && limitCapture.TargetAltitude < primaryHolder.Index)
            {
                this._combinedRestriction = primaryHolder.Reference;
            }
            else if (secondaryHolder != null && limitCapture.TargetAltitude < secondaryHolder.Index)
            {
                this._combinedRestriction = secondaryHolder.Reference;
            }
            else
            {
                this._combinedRestriction = combinedFallback;
            }
            // Unlike the combined choice, this one never falls through to the secondary holder.
            if (primaryHolder != null && limitCapture.TargetAltitude < primaryHolder.Index)
            {
                this._primaryRestriction = primaryHolder.Reference;
            }
            else
            {
                this._primaryRestriction = primaryFallback;
            }
            if (secondaryHolder != null && limitCapture.TargetAltitude < secondaryHolder.Index)
            {
                this._secondaryRestriction = secondaryHolder.Reference;
            }
            else
            {
                this._secondaryRestriction = secondaryFallback;
            }

            // Indexing throws KeyNotFoundException when secondTable has no key 0.
            double baseValue = secondTable[0];
            AltitudeConstraint[] typed =
                constraints.Where(aa => aa.ConstraintType != BeldaLor.AlttypeEnum.NONE).ToArray();

            List<AltitudeConstraint> list =
                constraints.Where(aa => aa.ConstraintType == BeldaLor.AlttypeEnum.NONE).ToList<AltitudeConstraint>();

            // Example with mandatory flags T,T,F,F,T,F: leading is the first two, middle is the
            // third and fourth (then filtered), trailing is the last two.
            AltitudeConstraint[] leading =
                typed.TakeWhile(aa => aa.IsMandatory).ToArray<AltitudeConstraint>();

            AltitudeConstraint[] middle =
                typed.SkipWhile(aa => aa.IsMandatory).TakeWhile((AltitudeConstraint aa) => !aa.IsMandatory).Where(limitCapture.IsWithinLimit).ToArray();

            // Begins at the first mandatory constraint after the optional run, so any later
            // optional ones stay in it.
            AltitudeConstraint[] trailing =
                typed.SkipWhile(aa => aa.IsMandatory).SkipWhile((AltitudeConstraint aa) => !aa.IsMandatory).ToArray();


            // Example: current 3000, target 3400 gives a difference of 400, so no forward profile
            // is built.
            if (limitCapture.TargetAltitude.HasValue && limitCapture.TargetAltitude.Value - currentAltitude > 500.0 && !suppressForward)
            {
                this.ForwardProfile = AirplaneModel.Create(quantity, currentAltitude, speed, limitCapture.TargetAltitude.Value, baseValue, leading);
            }
            this.Markers = markers;

            if (middle.Length != 0 || airport != null)
            {

                // With no usable middle constraints, a single AT constraint at airport.Declination
                // + 50, rounded, gives the braking profile something to build toward.
                if (airport != null && middle.Length == 0)
                {
                    middle = new AltitudeConstraint[]
                    {
            new AltitudeConstraint(BeldaLor.AlttypeEnum.AT, (int)Math.Round(airport.Declination + 50.0), 0, 0.0, false)
                    };
                }
                if (markers != null)
                {
                    // Markers are sorted by Start, so the one with the smallest End has to be
                    // found separately; its Steps also becomes the residual profile's target
                    // below.
                    _l3OIZo7GTC4XCexTtxTwtadR1pC firstMarker = (from aa in markers orderby aa.End select aa).FirstOrDefault<_l3OIZo7GTC4XCexTtxTwtadR1pC>();
                    if (firstMarker != null)
                    {
                        limitCapture.TargetAltitude = new int?(firstMarker.Steps);
                    }
                }

                this.BrakingProfile = AirplaneModel.Build(quantity, mode, limitCapture.TargetAltitude, currentAltitude, speed, combinedFallback, baseValue, middle, firstTable, secondTable);

                if (secondaryHolder != null && combinedFallback != null)
                {
                    // Filled before Assign receives this instance, then replaced by the final list
                    // further down.
                    this._clearances = (from aa in list
                                        orderby -aa.Altitude
                                        select new Clearance
                                        {
                                            _wbByi9ADwA2ReNgBM7j6m7gXCYw = aa.ConstraintType,
                                            _eMkb0zInk4QkZOPcQ4E797SwH9I = aa.Altitude,
                                            _BxMocByuUUid46m5d7FPX7PRR9B = aa.IsMandatory,
                                            _MImHE16LNFAjz1RN3WAxrYXcNfN = aa._RPclnQ92Z31PQD9BfcBpcukjVDw
                                        }

                                        ).ToList();
                    this.BrakingProfile.Assign(secondaryHolder.Index, secondaryHolder.Reference, quantity, this);
                }

                // Last and First throw if either profile has no segments.
                if (this.ForwardProfile != null && this.ForwardProfile.Segments.Last().LegSpeed < this.BrakingProfile.Segments.First().DistanceNm)
                {
                    this.IsOverLimit = true;
                }
            }

            Waypoint2 lastSegment = this.BrakingProfile?.Segments?.LastOrDefault();
            // A missing segment gives null, and null > 0.0 is false, so no residual profile is
            // built.
            double? lastSpeed = (lastSegment != null) ? new double?(lastSegment.LegSpeed) : default(double?);
            if (lastSpeed > 0.0 && limitCapture.TargetAltitude.HasValue)
            {
                this.ResidualProfile = AirplaneModel.Create(quantity, lastSegment._R1nBRdf8C5ZcYZjOAndmao5zLDX, speed, limitCapture.TargetAltitude.Value, lastSpeed.Value, trailing);
            }

            // Requires the current altitude to be below the primary index; a negative Evaluate
            // result means no point is added.
            if (this.ForwardProfile != null && primaryHolder != null && currentAltitude < primaryHolder.Index && this.ForwardProfile.Evaluate(quantity, primaryHolder.Index, false, out var primaryDistance) >= 0)
            {
                this._transitionDistance = new double?(primaryDistance);
                list.Add(new AltitudeConstraint(primaryHolder.Reference, primaryDistance, true, null));
            }

            if (this.BrakingProfile != null && secondaryHolder != null && this.BrakingProfile.Evaluate(quantity, secondaryHolder.Index, false, out var secondaryDistance) >= 0)
            {
                list.Add(new AltitudeConstraint(secondaryHolder.Reference, secondaryDistance, false, null));
            }

            // Unlike the secondary call, this one passes true, and its point carries the "decel"
            // label.
            if (this.BrakingProfile != null && decelerationHolder != null && this.BrakingProfile.Evaluate(quantity, decelerationHolder.Index, true, out var decelerationDistance) >= 0)
            {
                list.Add(new AltitudeConstraint(decelerationHolder.Reference, decelerationDistance, false, "decel"));
            }

            if (this.ForwardProfile != null && this.BrakingProfile != null && this.ForwardProfile.Segments.Any<Waypoint2>() && this.BrakingProfile.Segments.Any<Waypoint2>())
            {
                // Example: braking first DistanceNm 15, forward last LegSpeed 12 gives slack 3,
                // stored; 12 and 15 swapped gives -3, left null.
                double slack = this.BrakingProfile.Segments.First().DistanceNm - this.ForwardProfile.Segments.Last().LegSpeed;
                if (slack > 0.0)
                {
                    this.SlackDistance = new double?(slack);
                }
            }

            // Final list: untyped constraints plus evaluated points. OrderBy is stable, so equal
            // altitudes keep their insertion order.
            this._clearances = (from aa in list
                                orderby -aa.Altitude
                                select new Clearance
                                {
                                    _wbByi9ADwA2ReNgBM7j6m7gXCYw = aa.ConstraintType,
                                    _eMkb0zInk4QkZOPcQ4E797SwH9I = aa.Altitude,
                                    _BxMocByuUUid46m5d7FPX7PRR9B = aa.IsMandatory,
                                    _MImHE16LNFAjz1RN3WAxrYXcNfN = aa._RPclnQ92Z31PQD9BfcBpcukjVDw
                                }
                ).ToList();


            // Looks up the same "decel" label given to the deceleration constraint above.
            this.DecelerationSpeed = this.GetMarkerSpeed("decel");


        }

        /// <summary>
        /// Four outcomes: no limit info, zero bank angle, flag set, or otherwise. The last is the
        /// case IsBelowSpeed reports as true.
        /// </summary>
        private Bearing GetBearing(double distance)
        {
            double bankAngle2;
            bool flag;
            if (!TryGetLimitInfo(distance, out bankAngle2, out flag))
            {
                return Bearing._gH3VPwm7xaFXXyhVC7iKc4qZnOk;
            }
            if (bankAngle2 == 0.0)
            {
                return Bearing._uD80WDTlKdZ9xRX1IeSmb1E6bLa;
            }
            if (flag)
            {
                return Bearing._fx6DOy3sgfEQoZsArfzJrtdbVic;
            }
            return Bearing._pVDBK9gSN45M2PeeRT3wQuJ0pkD;
        }

        public bool IsBelowSpeed(double distance)
        {
            bool result = false;
            double bankAngle;
            bool flag;
            if (TryGetLimitInfo(distance, out bankAngle, out flag))
            {
                // True only when limit info exists, the flag is clear and the bank angle is
                // non-zero.
                result = (!flag && bankAngle != 0.0);
            }
            return result;
        }

        /// <summary>
        /// An iterator, so BrakingProfile is read when enumeration starts, not when this is called;
        /// it yields nothing without a braking profile.
        /// </summary>
        public IEnumerable<FlightState> GetProfileSamples()
        {
            if (this.BrakingProfile == null)
            {
                yield break;
            }
            foreach (Waypoint2 segment in this.BrakingProfile.Segments)
            {
                yield return new FlightState
                {
                    _R1nBRdf8C5ZcYZjOAndmao5zLDX = segment._R1nBRdf8C5ZcYZjOAndmao5zLDX,
                    Distance = segment.DistanceNm,
                    Speed = segment.LegSpeed,
                    Altitude = segment._qBMaf3o30SfbeBHTulwa2E39gz5,
                    IsArmed = (segment._qBMaf3o30SfbeBHTulwa2E39gz5 > this.BrakingProfile.StartAltitude + 0.5),
                    VerticalSpeed = segment.TrackAngle
                };
            }
        }

        /// <summary>
        /// An exact match gives the number of entries after it: count 5, match at index 1 gives 3.
        /// </summary>
        private int FindCutIndex(List<Clearance> clearances, double distance)
        {
            int result = 0;
            int num = clearances.Count;
            var match = clearances.Find(aa => aa._eMkb0zInk4QkZOPcQ4E797SwH9I == Quantity._KI79xY0YcYPSxTn9BIVG6SifpPjg);


            if (match != null)
            {
                result = num - clearances.IndexOf(match) - 1;
            }
            else
            {
                num = clearances.Count;
                // Counts down and overwrites, so the smallest qualifying index wins and the last
                // two entries are never tested. Example: count 5, values 30, 20, 10 at indices
                // 0–2, distance 22: index 2 fails, index 1 gives 3, index 0 gives 4. With fewer
                // than three entries the result stays 0.
                for (int i = num - 3; i >= 0; i--)
                {
                    if (distance < clearances[i]._eMkb0zInk4QkZOPcQ4E797SwH9I + 5.0)
                    {
                        result = num - i - 1;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the first flagged clearance of a brake command built at a fixed quantity. Math.Min
        /// keeps the result at or below zero: 3 - 5 gives -2, while 5 - 3 gives 0. Null when
        /// nothing is flagged.
        /// </summary>
        public double? ClearanceMargin
        {
            get
            {
                PhaseProfile phaseProfile = this.CreateBrakeCommand(Quantity._uTMVlS6JV4CIODvbFVYgQiG64RH, 1.0);
                IEnumerator<Clearance> enumerator = phaseProfile._54bfHkUtLMOWqJNnKVHRgDO9ubm.Where(aa => aa._BxMocByuUUid46m5d7FPX7PRR9B).GetEnumerator();
                if (enumerator.MoveNext())
                {
                    Clearance clearance = enumerator.Current;
                    return new double?(Math.Min(0.0, clearance._9PGLJRdqslxlF90X7tEw1A9Jd8k - phaseProfile._BNkQHPLoccwoj60F76948prlJDH));
                }
                return null;
            }
        }

        /// <summary>
        /// First throws if the braking profile has no segments.
        /// </summary>
        public double? SignalSpeed
        {
            get
            {

                if (this.BrakingProfile != null)
                {
                    return this.BrakingProfile.Segments.First().LegSpeed;
                }
                return null;
            }
        }



        /// <summary>
        /// Replaces the list with a materialised snapshot of BrakingClearances, or keeps the
        /// current list when there is no braking profile.
        /// </summary>
        public void ApplySpeedRange(double distance, double limit)
        {
            this._clearances = this.BrakingClearances?.ToList<Clearance>() ?? this._clearances;
        }

        /// <summary>
        /// True only when the brake command at this distance has a first clearance whose flag is
        /// clear; an empty command gives false.
        /// </summary>
        internal bool IsWithinRange(double distance)
        {
            bool result = false;
            PhaseProfile phaseProfile = this.CreateBrakeCommand(distance, this._interval);
            IEnumerator<Clearance> enumerator = phaseProfile._54bfHkUtLMOWqJNnKVHRgDO9ubm.GetEnumerator();
            if (enumerator.MoveNext())
            {
                Clearance clearance = enumerator.Current;
                result = !clearance._BxMocByuUUid46m5d7FPX7PRR9B;
            }
            return result;
        }

        /// <summary>
        /// Example: flagged value 10, point value 4, command offset 8 gives -2, so true. No flagged
        /// clearance gives false.
        /// </summary>
        private bool IsAheadOfProfile(Clearance point)
        {
            PhaseProfile phaseProfile = this.CreateBrakeCommand(point._eMkb0zInk4QkZOPcQ4E797SwH9I, 1.0);
            IEnumerator<Clearance> enumerator = phaseProfile._54bfHkUtLMOWqJNnKVHRgDO9ubm.Where(aa => aa._BxMocByuUUid46m5d7FPX7PRR9B).GetEnumerator();
            bool result;
            if (enumerator.MoveNext())
            {
                double num = enumerator.Current._9PGLJRdqslxlF90X7tEw1A9Jd8k - point._9PGLJRdqslxlF90X7tEw1A9Jd8k - phaseProfile._BNkQHPLoccwoj60F76948prlJDH;
                result = (num < 0.0);
            }
            else
            {
                result = false;
            }
            return result;
        }

        private bool IsBeyondLevelOff(Clearance point)
        {
            // Calls FirstOrDefault on _clearances directly, so the list must be populated. True
            // only when the point is flagged and its value exceeds that of the first clearance
            // whose last field is set.
            Clearance clearance = this._clearances.FirstOrDefault(aa => aa._MImHE16LNFAjz1RN3WAxrYXcNfN);
            return clearance != null && (point._BxMocByuUUid46m5d7FPX7PRR9B && clearance._eMkb0zInk4QkZOPcQ4E797SwH9I - point._eMkb0zInk4QkZOPcQ4E797SwH9I < 0.0);
        }

        private sealed partial class LimitCapture
        {
            /// <summary>
            /// Read by the constructor and overwritten there with the earliest-ending marker's
            /// Steps when markers exist.
            /// </summary>
            public int? TargetAltitude;
        }
    }
}
