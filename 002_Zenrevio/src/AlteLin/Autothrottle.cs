/*
 * Holds plain data types for route altitude constraints, a waypoint paired with an index, and
 * numeric step ranges and limits. The values are filled through constructors or public fields,
 * with no validation. AltitudeConstraint's ToString takes its text from a delegate fetched from
 * Module1.Invoke by a fixed key.
 */
using CyvoTor;
namespace AlteLin
{
    public class ValueHolder
    {
        public Waypoint Reference;
        public int Index;
        /// <summary>
        /// Stores the waypoint and index exactly as given; a null reference is accepted.
        /// </summary>
        public ValueHolder(Waypoint reference, int index)
        {
            this.Reference = reference;
            this.Index = index;
        }
    }

    public class AltitudeConstraint
    {
        public double Altitude;
        public bool IsMandatory;
        /// <summary>
        /// NONE is kept by the waypoint-based constructor; only the type-based constructor replaces
        /// it and sets the limits.
        /// </summary>
        public BeldaLor.AlttypeEnum ConstraintType = BeldaLor.AlttypeEnum.NONE;
        public int LowerLimit;
        public int UpperLimit;
        public string Description;
        public Waypoint Waypoint;
        /// <summary>
        /// Leaves LowerLimit and UpperLimit at 0 and ConstraintType at NONE; description defaults
        /// to null.
        /// </summary>
        public AltitudeConstraint(Waypoint waypoint, double altitude, bool isMandatory, string description = null)
        {
            Waypoint = waypoint;
            Altitude = altitude;
            IsMandatory = isMandatory;
            Description = description;
        }

        /// <summary>
        /// Leaves Waypoint and Description null, so code that reads them must handle constraints
        /// built this way.
        /// </summary>
        public AltitudeConstraint(BeldaLor.AlttypeEnum constraintType, int lowerLimit, int upperLimit, double altitude, bool isMandatory)
        {
            ConstraintType = constraintType;
            LowerLimit = lowerLimit;
            UpperLimit = upperLimit;
            Altitude = altitude;
            IsMandatory = isMandatory;
        }

        private delegate string ToStringHandler(AltitudeConstraint self);

        public override string ToString()
        {
            try
            {
                // Casts the object returned for key 15358 to ToStringHandler and calls it with
                // this instance; an object of another delegate type raises InvalidCastException
                // here.
                return ((ToStringHandler)Module1.Invoke.Invoke(15358))(this);
            }
            catch
            {
                // Rethrows the same exception with its original stack, so any failure in fetching,
                // casting or calling reaches the caller unchanged.
                throw;
            }
        }
    }

    public class StepRange
    {
        public double Start;
        public double End;
        public int Steps;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StepRange()
        {
        }
    }

    public class OptionalLimits
    {
        public double Nominal;
        /// <summary>
        /// Nullable so that a missing bound stays distinct from a bound of zero.
        /// </summary>
        public System.Nullable<double> Minimum;
        public System.Nullable<double> Maximum;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OptionalLimits()
        {
        }
    }
}
