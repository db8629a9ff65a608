/*
 * Keeps a running value moving toward a target for a given duration, optionally at a given rate,
 * using two Accumulator instances plus start, rate and label fields. All running state is private.
 * The Start, Advance and Schedule overloads, the IsRunning getter and the Value and Target setters
 * each fetch a numbered delegate from Module1.Invoke and call it with this instance. Value and
 * Target reads, the IsRunning write and Label return or store their fields directly.
 */
using System;
using System.Runtime.CompilerServices;

namespace FlightDataBridge
{
    internal class RateController
    {
        public RateController()
        {
        }
        /// <summary>
        /// Each private delegate type matches one dispatched member, with the controller passed in
        /// first because the fetched delegate is not bound to an instance.
        /// </summary>
        private delegate bool RunningGetter(RateController instance);
        private delegate void ValueSetter(RateController instance, double value);
        private delegate void TargetSetter(RateController instance, double value);

        /// <summary>
        /// Both accumulators are created with the object, so they are non-null before any
        /// dispatched method runs.
        /// </summary>
        private Accumulator _valueAccumulator = new Accumulator();
        private Accumulator _targetAccumulator = new Accumulator();
        private double _value;
        private double _target;
        /// <summary>
        /// Both are compile-time constants equal to 1, so their values are copied into the code
        /// that uses them.
        /// </summary>
        private const double StepSize = (double)1;
        private const double RateFactor = (double)1;
        public bool IsRunning
        {
            get
            {
                try
                {
                    // Running state is read through the delegate rather than from _isRunning, so
                    // setting IsRunning directly need not change what this getter reports.
                    return ((RateController.RunningGetter)(Module1.Invoke.Invoke(270)))(this);
                }
                catch
                {
                    throw;
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._isRunning = value;
            }
        }
        private bool _isRunning;
        public double Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._value;
            }
            set
            {
                // A write does not touch _value here. Whether and how _value changes depends on
                // the delegate, so reading Value right after a write may differ from what was
                // assigned.
                try
                {
                    ((RateController.ValueSetter)(Module1.Invoke.Invoke(271)))(this, value);
                }
                catch
                {
                    throw;
                }
            }
        }
        public double Target
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._target;
            }
            set
            {
                try
                {
                    ((RateController.TargetSetter)(Module1.Invoke.Invoke(272)))(this, value);
                }
                catch
                {
                    throw;
                }
            }
        }
        private double _rate;
        /// <summary>
        /// A plain pass-through property with no dispatch, and null is accepted.
        /// </summary>
        public string Label
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._label;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._label = value;
            }
        }
        private double _startValue;



        private string _label;
        /// <summary>
        /// Overload without a rate. It goes to a different delegate from the two-argument form, so
        /// the two can set the rate differently.
        /// </summary>
        public void Start(TimeSpan duration)
        {
            try
            {
                ((RateController.StartAction)(Module1.Invoke.Invoke(273)))(this, duration);
            }
            catch
            {
                throw;
            }
        }

        private delegate void StartAction(RateController instance, TimeSpan duration);
        public void Start(TimeSpan duration, double rate)
        {
            try
            {
                ((RateController.StartRateAction)(Module1.Invoke.Invoke(274)))(this, duration, rate);
            }
            catch
            {
                throw;
            }
        }
        private delegate void StartRateAction(RateController instance, TimeSpan duration, double rate);
        /// <summary>
        /// Takes the same arguments as the rate overloads of Start and Schedule, but calls its own
        /// delegate with the duration and rate as given.
        /// </summary>
        public void Advance(TimeSpan duration, double rate)
        {
            try
            {
                ((RateController.AdvanceAction)(Module1.Invoke.Invoke(275)))(this, duration, rate);
            }
            catch
            {
                throw;
            }
        }
        private delegate void AdvanceAction(RateController instance, TimeSpan duration, double rate);
        /// <summary>
        /// Schedule pairs with Start in the same way, one form with only a duration and one with a
        /// rate, each calling its own delegate.
        /// </summary>
        public void Schedule(TimeSpan duration)
        {
            try
            {
                ((RateController.ScheduleAction)(Module1.Invoke.Invoke(276)))(this, duration);
            }
            catch
            {
                throw;
            }
        }

        private delegate void ScheduleAction(RateController instance, TimeSpan duration);
        public void Schedule(TimeSpan duration, double rate)
        {
            try
            {
                ((RateController.ScheduleRateAction)(Module1.Invoke.Invoke(277)))(this, duration, rate);
            }
            catch
            {
                throw;
            }
        }
        private delegate void ScheduleRateAction(RateController instance, TimeSpan duration, double rate);
    }
}
