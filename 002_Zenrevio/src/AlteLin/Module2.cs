/*
 * Defines the data used for flight computations. FlightState is a mutable snapshot of an armed
 * flag, distance, speed, altitude, time and vertical speed. PhaseProfile describes one leg's
 * phase, its position flags and its targets. Waypoint2 is a route point with distance, leg speed,
 * track angle, time and a fly-over flag. Its derived values and queries are each computed by a
 * delegate fetched from Module1.Invoke by a fixed key and called with the instance, so reading a
 * property can throw whatever that delegate throws.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AlteLin;


namespace AlteLin
{
    public class FlightState
    {
        public bool IsArmed;
        public double Distance;
        public double Speed;
        public double Altitude;
        public double Time;
        public double VerticalSpeed;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FlightState()
        {
        }
    }

    internal class PhaseProfile
    {
        public int Sequence;
        /// <summary>
        /// Both constructors overwrite these two defaults, so the false initializers never survive
        /// construction.
        /// </summary>
        public bool IsFirstLeg = false;
        public bool IsLastLeg = false;

        /// <summary>
        /// Cruise has the value 0, so a default FlightPhase reads as Cruise.
        /// </summary>
        public enum FlightPhase
        {
            Cruise,
            Climb,
            Descent
        }

        public FlightPhase Phase;
        public double TargetSpeed;
        public double ClimbRate;
        /// <summary>
        /// Null means no target altitude; the four-argument constructor leaves this null and leaves
        /// TargetSpeed and ClimbRate at 0.
        /// </summary>
        public double? TargetAltitude = null;
        /// <summary>
        /// Neither constructor sets this, so it stays false until assigned through the field.
        /// </summary>
        public bool IsSpeedHold = false;

        public PhaseProfile(int sequence, FlightPhase phase, bool isFirstLeg, bool isLastLeg)
        {
            Sequence = sequence;
            Phase = phase;
            IsFirstLeg = isFirstLeg;
            IsLastLeg = isLastLeg;
        }

        public PhaseProfile(int sequence, FlightPhase phase, bool isFirstLeg, double? targetAltitude, double targetSpeed, double climbRate, bool isLastLeg)
        {
            Sequence = sequence;
            Phase = phase;
            IsFirstLeg = isFirstLeg;
            TargetAltitude = targetAltitude;
            TargetSpeed = targetSpeed;
            ClimbRate = climbRate;
            IsLastLeg = isLastLeg;
        }
    }

    internal class Waypoint2
    {
        private delegate bool ActiveGetHandler(Waypoint2 self);
        /// <summary>
        /// Computed again on every read, with no caching, so each access repeats the fetch and the
        /// delegate call.
        /// </summary>
        internal bool IsActive
        {
            get
            {
                try
                {
                    return ((ActiveGetHandler)Module1.Invoke.Invoke(15374))(this);
                }
                catch
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// The constructor sets all of these except IsHold, which stays false until assigned
        /// directly.
        /// </summary>
        internal double DistanceNm, LegSpeed, TrackAngle, Time;
        internal bool IsFlyOver, IsHold;

        private delegate double AltitudeGetHandler(Waypoint2 self);
        private double ComputedAltitude
        {
            get
            {
                try
                {
                    return ((AltitudeGetHandler)Module1.Invoke.Invoke(15375))(this);
                }
                catch
                {
                    throw;
                }
            }
        }
        private delegate string DescribeHandler(Waypoint2 self);
        public override string ToString()
        {
            try
            {
                return ((DescribeHandler)Module1.Invoke.Invoke(15376))(this);
            }
            catch
            {
                throw;
            }
        }
        private delegate bool LevelOffGetHandler(Waypoint2 self);
        public bool IsLevelOff
        {
            get
            {
                try
                {
                    return ((LevelOffGetHandler)Module1.Invoke.Invoke(15377))(this);
                }
                catch
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// One nautical mile (1852 m) divided by one foot (0.3048 m); as a public const it is
        /// copied into callers at compile time, so changing it requires recompiling them.
        /// </summary>
        public const double FeetPerNauticalMile = 6076.11549;


        /// <summary>
        /// Only forwards to the private ComputedAltitude, so every read triggers that property's
        /// delegate call.
        /// </summary>
        internal double Altitude
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.ComputedAltitude;
            }
        }
        private delegate double SpeedGetHandler(Waypoint2 self);
        internal double TargetSpeed
        {
            get
            {
                try
                {
                    return ((SpeedGetHandler)Module1.Invoke.Invoke(15378))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        private delegate double? FindAltitudeHandler(Waypoint2 self, double value1, double value2, double value3);
        /// <summary>
        /// Returns null when the delegate yields no altitude; callers must check before use.
        /// </summary>
        internal double? FindAltitude(double value1, double value2, double value3)
        {
            try
            {
                return ((FindAltitudeHandler)Module1.Invoke.Invoke(15379))(this, value1, value2, value3);
            }
            catch
            {
                throw;
            }
        }
        private delegate bool CoversHandler(Waypoint2 self, AlertLevel level, AltitudeConstraint constraint);
        /// <summary>
        /// Each argument is forwarded unchanged; the wrapper does not check for a null constraint.
        /// </summary>
        internal bool Covers(AlertLevel level, AltitudeConstraint constraint)
        {
            try
            {
                return ((CoversHandler)Module1.Invoke.Invoke(15380))(this, level, constraint);
            }
            catch
            {
                throw;
            }
        }
        private delegate bool TryGetSpeedHandler(Waypoint2 self, double distance, AlertLevel level, out double speed);
        /// <summary>
        /// speed is set only when the call returns normally, and the bool result tells the caller
        /// whether to use it.
        /// </summary>
        public bool TryGetSpeed(double distance, AlertLevel level, out double speed)
        {
            try
            {
                return ((TryGetSpeedHandler)Module1.Invoke.Invoke(15381))(this, distance, level, out speed);
            }
            catch
            {
                throw;
            }
        }
        private delegate double ComputeDistanceHandler(Waypoint2 self, AlertLevel level, double value);
        internal double ComputeDistance(AlertLevel level, double value)
        {
            try
            {
                return ((ComputeDistanceHandler)Module1.Invoke.Invoke(15382))(this, level, value);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Leaves IsHold false; every other field declared on the shared line is taken from the
        /// arguments as given.
        /// </summary>
        internal Waypoint2(double distanceNm, double legSpeed, double trackAngle, double time, bool isFlyOver)
        {
            DistanceNm = distanceNm;
            LegSpeed = legSpeed;
            TrackAngle = trackAngle;
            Time = time;
            IsFlyOver = isFlyOver;
        }

        private delegate string DescribeFnHandler(Waypoint2 self);
        /// <summary>
        /// Uses key 15383 while ToString uses 15376, so the two can return different text.
        /// </summary>
        internal string Describe()
        {
            try
            {
                return ((DescribeFnHandler)Module1.Invoke.Invoke(15383))(this);
            }
            catch
            {
                throw;
            }
        }
        private delegate double ConvertHandler(Waypoint2 self, double altitude);

        /// <summary>
        /// The input altitude is passed to the delegate together with the instance, so the result
        /// may depend on the waypoint's own fields.
        /// </summary>
        internal double ConvertAltitude(double altitude)
        {
            try
            {
                return ((ConvertHandler)Module1.Invoke.Invoke(15384))(this, altitude);
            }
            catch
            {
                throw;
            }
        }
    }
}
