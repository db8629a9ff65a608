/*
 * AirplaneModel keeps an ordered list of Waypoint2 segments and a starting altitude. Its checks,
 * distance-to-index lookup, range updates, limit and profile resolution, constraint attachment,
 * evaluation and stream output each fetch a delegate from Module1.Invoke by a fixed integer key.
 * Each then casts it to a matching handler type and calls it with the instance first. The static
 * Create and Build fetch and call their delegates the same way, without an instance, and return a
 * new model. Clearance is a plain record of a distance, a fix and an optional label. Each wrapper
 * rethrows any exception unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using AlteLin;

namespace AlteLin
{
    internal class Clearance
    {
        public double Distance;
        public Waypoint Fix;
        public string Label;

        /// <summary>
        /// Stores the values without checks; the label is null when omitted.
        /// </summary>
        public Clearance(double distance, Waypoint fix, string label = null)
        {
            Distance = distance;
            Fix = fix;
            Label = label;
        }
    }

    internal class AirplaneModel
    {
        private delegate bool ValidityHandler(AirplaneModel self, double value);
        /// <summary>
        /// Has the same fetch, cast, call and rethrow shape as every other member here; the
        /// delegate's result is returned directly, with no further logic in the wrapper.
        /// </summary>
        internal bool IsValid(double value)
        {
            try
            {
                return ((ValidityHandler)Module1.Invoke.Invoke(15359))(this, value);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Starts empty for each new instance and is internal, so other code in the assembly can
        /// fill or reorder it directly.
        /// </summary>
        internal List<Waypoint2> Segments = new List<Waypoint2>();

        /// <summary>
        /// The value is read from SpeedProfile.CurrentRoute during construction and stored as a
        /// double copy, so later changes to the route do not update an existing model; any
        /// exception from that read surfaces from the constructor.
        /// </summary>
        public double StartAltitude = SpeedProfile.CurrentRoute.InitialAltitude;

        private delegate void WriterHandler(AirplaneModel self, StreamWriter writer);
        /// <summary>
        /// The writer is only passed through; this wrapper neither flushes nor disposes it, so the
        /// caller keeps ownership.
        /// </summary>
        public void WriteTo(StreamWriter writer)
        {
            try
            {
                ((WriterHandler)Module1.Invoke.Invoke(15360))(this, writer);
            }
            catch
            {
                throw;
            }
        }
        private delegate int IndexHandler(AirplaneModel self, double distance);
        internal int ComputeIndex(double distance)
        {
            try
            {
                return ((IndexHandler)Module1.Invoke.Invoke(15361))(this, distance);
            }
            catch
            {
                throw;
            }
        }
        private delegate void ApplyHandler(AirplaneModel self, double start, double end, AlertLevel level);
        internal void ApplyRange(double start, double end, AlertLevel level)
        {
            try
            {
                ((ApplyHandler)Module1.Invoke.Invoke(15362))(this, start, end, level);
            }
            catch
            {
                throw;
            }
        }
        private delegate System.Nullable<double> LimitHandler(AirplaneModel self, AlertLevel level, double distance);
        /// <summary>
        /// The result is nullable, so a caller must handle the case where no limit is returned
        /// before using the value.
        /// </summary>
        internal double? FindLimit(AlertLevel level, double distance)
        {
            try
            {
                return ((LimitHandler)Module1.Invoke.Invoke(15363))(this, level, distance);
            }
            catch
            {
                throw;
            }
        }
        private delegate PhaseProfile ResolveHandler(AirplaneModel self, AlertLevel level, double distance, double factor = 1d);
        /// <summary>
        /// The default of 1 applies only at this method; the wrapper always passes factor to the
        /// delegate, so the delegate declaration's own default never takes effect.
        /// </summary>
        internal PhaseProfile Resolve(AlertLevel level, double distance, double factor = 1d)
        {
            try
            {
                return ((ResolveHandler)Module1.Invoke.Invoke(15364))(this, level, distance, factor);
            }
            catch
            {
                throw;
            }
        }

        private delegate AirplaneModel FactoryHandler(AlertLevel level, double value1, double value2, double value3, double value4, AltitudeConstraint[] constraints);
        /// <summary>
        /// Static, so no instance is passed; the new model comes entirely from the delegate.
        /// </summary>
        internal static AirplaneModel Create(AlertLevel level, double value1, double value2, double value3, double value4, AltitudeConstraint[] constraints)
        {
            try
            {
                return ((FactoryHandler)Module1.Invoke.Invoke(15365))(level, value1, value2, value3, value4, constraints);
            }
            catch
            {
                throw;
            }
        }

        private delegate void AttachHandler(AirplaneModel self, AlertLevel level, AltitudeConstraint constraint);
        public void Attach(AlertLevel level, AltitudeConstraint constraint)
        {
            try
            {
                ((AttachHandler)Module1.Invoke.Invoke(15366))(this, level, constraint);
            }
            catch
            {
                throw;
            }
        }

        private delegate int EvaluateHandler(AirplaneModel self, AlertLevel level, double distance, bool flag, out double result);
        /// <summary>
        /// result is passed by reference to the delegate and is assigned only when the call returns
        /// normally; after an exception it must not be read.
        /// </summary>
        public int Evaluate(AlertLevel level, double distance, bool flag, out double result)
        {
            try
            {
                return ((EvaluateHandler)Module1.Invoke.Invoke(15367))(this, level, distance, flag, out result);
            }
            catch
            {
                throw;
            }
        }

        private delegate AirplaneModel BuildHandler(AlertLevel level, Scenario scenario, System.Nullable<int> index, double value1, double value2, Waypoint waypoint, double value3, AltitudeConstraint[] constraints, Dictionary<int, double> firstValues, Dictionary<int, double> secondValues);
        /// <summary>
        /// index may be null, and both dictionaries are passed by reference, so any change the
        /// delegate makes to them is visible to the caller.
        /// </summary>
        internal static AirplaneModel Build(AlertLevel level, Scenario scenario, int? index, double value1, double value2, Waypoint waypoint, double value3, AltitudeConstraint[] constraints, Dictionary<int, double> firstValues, Dictionary<int, double> secondValues)
        {
            try
            {
                return ((BuildHandler)Module1.Invoke.Invoke(15368))(level, scenario, index, value1, value2, waypoint, value3, constraints, firstValues, secondValues);
            }
            catch
            {
                throw;
            }
        }

        private delegate void AssignHandler(AirplaneModel self, int index, Waypoint waypoint, AlertLevel level, SpeedProfile profile);
        /// <summary>
        /// profile is forwarded together with the index, waypoint and level; the wrapper does no
        /// range check on index.
        /// </summary>
        internal void Assign(int index, Waypoint waypoint, AlertLevel level, SpeedProfile profile)
        {
            try
            {
                ((AssignHandler)Module1.Invoke.Invoke(15369))(this, index, waypoint, level, profile);
            }
            catch
            {
                throw;
            }
        }

        private delegate void AdjustHandler(AirplaneModel self, double start, double end, int index);
        /// <summary>
        /// Private, so it can be reached only from inside AirplaneModel.
        /// </summary>
        private void Adjust(double start, double end, int index)
        {
            try
            {
                ((AdjustHandler)Module1.Invoke.Invoke(15370))(this, start, end, index);
            }
            catch
            {
                throw;
            }
        }

        private delegate bool RangeGetHandler(AirplaneModel self, double distance, out double result);
        /// <summary>
        /// Follows the Try pattern: the bool reports success and result holds the value; as with
        /// Evaluate, result is set only on a normal return.
        /// </summary>
        internal bool TryCompute(double distance, out double result)
        {
            try
            {
                return ((RangeGetHandler)Module1.Invoke.Invoke(15371))(this, distance, out result);
            }
            catch
            {
                throw;
            }
        }

        private delegate bool RangeCheckHandler(AirplaneModel self, double distance);
        /// <summary>
        /// Returns the delegate's answer directly, with no check in the wrapper.
        /// </summary>
        internal bool IsInRange(double distance)
        {
            try
            {
                return ((RangeCheckHandler)Module1.Invoke.Invoke(15372))(this, distance);
            }
            catch
            {
                throw;
            }
        }
    }
}
