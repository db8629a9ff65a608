/*
 * Holds a flight profile's small record types, its computed climb and descent points, and two lazy
 * listings built from its profiles. EnumerateSegments walks the descent profile's segments and
 * flags a steep descent after any segment whose _qBMaf3o30SfbeBHTulwa2E39gz5 exceeds 3.5.
 * EnumerateLabels chains primary samples with transformed descent samples, falling back to a lone
 * T/D entry. Both are iterators, so they read the profiles only when enumerated, not when called.
 */
namespace AlteLin
{
    using System.Collections.Generic;
    using System.Linq;
    using BeldaLor;

    internal partial class FlightProfile
    {
        public class TimedValue
        {
            public double Amount;
            public int Index;

            public TimedValue(double altitude, int fpRestriction)
            {
                Amount = altitude;
                Index = fpRestriction;
                Weight = 0.0;
                IsMarked = false;
            }

            public double Weight;

            public bool IsMarked;
        }

        public struct NamedValue
        {
            public string Label;
            public double Amount;

            public NamedValue(string source, double altitude)
            {
                Label = source;
                Amount = altitude;
            }
        }

        public struct LabeledValue
        {
            public double Amount;
            public string Label;

            public LabeledValue(string text, double time)
            {
                Amount = time;
                Label = text;
            }
        }

        internal struct SegmentSpec
        {
            public int Index;
            public double Altitude;
            public AlttypeEnum Mode;
            public double Speed;
            public double Angle;
            public RouteLeg Segment;

            internal SegmentSpec(int index, double altitude, AlttypeEnum mode, double speed, double angle, RouteLeg segment)
            {
                Index = index;
                Altitude = altitude;
                Mode = mode;
                Speed = speed;
                Angle = angle;
                Segment = segment;
            }
        }

        private sealed partial class ThresholdClosure
        {
            public double Threshold;
        }

        /// <summary>
        /// Static and writable, so one value is shared by every FlightProfile instance.
        /// </summary>
        public static float DefaultGradient = 3f;

        public double? TopOfClimb
        {
            get { return _topOfClimb; }
            private set { _topOfClimb = value; }
        }

        public double? TopOfDescent
        {
            get { return _topOfDescent; }
            private set { _topOfDescent = value; }
        }

        public double? EndOfDescent
        {
            get { return _endOfDescent; }
            private set { _endOfDescent = value; }
        }

        private IEnumerable<PageCache> EnumerateSegments()
        {
            // With no descent profile the sequence is empty rather than failing.
            if (_descentProfile == null)
            {
                yield break;
            }

            // The flag carries the previous segment's result, so a steep segment is reported at
            // the start of the segment after it. For segments A (value 4.0) and then B, visiting B
            // yields a message keyed to B.Start. The first segment never yields, and a steep final
            // segment yields nothing.
            bool afterSteepSegment = false;
            foreach (Segment segment in _descentProfile.GetSegments())
            {
                if (afterSteepSegment)
                {
                    ThresholdClosure closure = new ThresholdClosure();
                    closure.Threshold = segment.Start;
                    // When no named value matches, FirstOrDefault gives a default struct whose
                    // Label is null, and string.Format prints a null argument as empty, giving
                    // "STEEP DES AFTER ".
                    NamedValue record = _namedValues.Where(closure.MatchesNamedValue).FirstOrDefault();
                    yield return new PageCache(string.Format("STEEP DES AFTER {0}", record.Label), false);
                }

                afterSteepSegment = segment._qBMaf3o30SfbeBHTulwa2E39gz5 > 3.5;
            }
        }

        internal IEnumerable<LabeledValue> EnumerateLabels()
        {
            if (_primaryProfile != null)
            {
                foreach (LabeledValue label in _primaryProfile.EnumerateSamples())
                {
                    yield return label;
                }
            }

            if (_descentProfile != null)
            {
                // The positive-amount filter runs after TransformLabel, so it tests the
                // transformed amounts.
                foreach (LabeledValue label in _descentProfile.EnumerateSamples().Select(TransformLabel).Where(item => item.Amount > 0.0))
                {
                    yield return label;
                }
            }
            else if (TopOfDescent.HasValue)
            {
                // Only reached without a descent profile, and only if a top of descent has been
                // set.
                yield return new LabeledValue("T/D", TopOfDescent.Value);
            }
        }

        /// <summary>
        /// Internal and mutable, so other parts of this partial class can change these lists while
        /// an iterator above is reading them.
        /// </summary>
        internal List<TimedValue> _timedValues = new List<TimedValue>();

        internal List<NamedValue> _namedValues = new List<NamedValue>();

        internal bool _computed;
        internal bool _descentComputed;

        private Profile _primaryProfile;

        private Profile _descentProfile;

        private Profile _alternateProfile;

        private double? _topOfClimb;

        private double? _topOfDescent;

        private double? _endOfDescent;

        private double _distanceBase;

        private double _timeBase;

        private int _level;
    }
}
