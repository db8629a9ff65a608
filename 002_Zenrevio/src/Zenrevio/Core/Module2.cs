using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using GalveVio.Weather;

namespace ZenreVio.Core
{
    public class WingSystem
    {
        /// <summary>
        /// Nullable so that a measure that was never taken can be told apart from a zero reading;
        /// DefaultMeasure holds the zero value.
        /// </summary>
        public static Quantity? LastMeasure;
        private double throttle_;
        private bool has_spool_up_;

        private double N1_; 
        private EngineSelection engine_phase_;
        public double Throttle
        {
            get { return throttle_; }
            // The setter never writes throttle_ here; the stored value changes only if the loaded
            // routine assigns it.
            set
            {
                // Every member body is fetched by number from Module1.Invoke and cast to a
                // delegate type; the cast throws InvalidCastException if the returned routine does
                // not match the declared signature.
                try
                {
                    ((ThrottleHandler)Module1.Invoke.Invoke(13032)).Invoke(this, value);
                }
                catch
                {
                    throw;
                }
            }
        }
        private bool IsGroundFuelReady
        {
            get { return has_spool_up_; }
            // As with Throttle, has_spool_up_ changes only through the routine fetched for this
            // setter.
            set
            {
                try
                {
                    ((IceProtectionHandler)Module1.Invoke.Invoke(13033)).Invoke(this, value);
                }
                catch
                {
                    throw;
                }
            }
        }
        public double N1_curr
        {
            get { return N1_; }
            private set { N1_ = value; }

        }
        private Stopwatch stopwatch_elapsed_time_ = new Stopwatch();


        /// <summary>
        /// Flat pairs of x, y points: (0,0) and (5,1), so a throttle input of 2.5 maps to 0.5 if
        /// the curve interpolates linearly between points.
        /// </summary>
        public Interpolation ThrottleCurve = new Interpolation(new double[] { 0, 0, 5, 1 });
        /// <summary>
        /// Four points (0,0), (0.1,0.5), (0.5,0.1), (1,0): output rises to 0.5 at 0.1, then falls
        /// back to 0 by 1.
        /// </summary>
        public Interpolation FlapCurve = new Interpolation(new double[] { 0, 0, 0.1, .5, 0.5, 0.1, 1, 0 });

        public enum EngineSelection
        {
            Wing,
            Engine1,
            Engine2
        }

        /// <summary>
        /// Private, so instances come from CreateFor; Engine_table can hold at most one system per
        /// EngineSelection value.
        /// </summary>
        private WingSystem(EngineSelection phase)
        {
            this.engine_phase_ = phase; ;
        }

        /// <summary>
        /// The parameter hides the private property of the same name, so the property setter is not
        /// run by this call.
        /// </summary>
        public void update(bool IsGroundFuelReady, SkyCondition.IcingEnum icing, bool EngineAntiice = false)
        {
            try
            {
                ((IcingHandler)Module1.Invoke.Invoke(13034)).Invoke(this, IsGroundFuelReady, icing, EngineAntiice);
            }
            catch
            {
                throw;
            }
        }

        public void SetWingHeat(bool value)
        {
            try
            {
                ((WingHeatHandler)Module1.Invoke.Invoke(13035)).Invoke(this, value);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Static handlers act on no instance, so any per-engine effect depends on state held by
        /// the loaded routine.
        /// </summary>
        public static void SetEngine(EngineSelection N)
        {
            try
            {
                ((EngineSelectHandler)Module1.Invoke.Invoke(13036)).Invoke(N);
            }
            catch
            {
                throw;
            }

        }

        public static void SetTrim(double n)
        {
            try
            {
                ((TrimHandler)Module1.Invoke.Invoke(13037)).Invoke(n);
            }
            catch
            {
                throw;
            }
        }

        public static void SetSpoilers(bool n)
        {
            try
            {
                ((SpoilerHandler)Module1.Invoke.Invoke(13038)).Invoke(n);
            }
            catch
            {
                throw;
            }
        }

        public static void SetFuelFlow(double n)
        {
            try
            {
                ((FuelFlowHandler)Module1.Invoke.Invoke(13039)).Invoke(n);
            }
            catch
            {
                throw;
            }
        }

        public static WingSystem CreateFor(EngineSelection N)
        {
            try
            {
                return ((AircraftFactory)Module1.Invoke.Invoke(13040)).Invoke(N);
            }
            catch
            {
                throw;
            }
        }

        public static Quantity ConvertFrom(AircraftController N)
        {
            try
            {
                return ((ValueConverter)Module1.Invoke.Invoke(13041)).Invoke(N);
            }
            catch
            {
                throw;
            }
        }

        private bool internal_condition = false;

        public static int SampleRate = 16000;
        public static int StepCount = 5;
        public static Quantity DefaultMeasure = Quantity.FromValue(0d);

        private static Dictionary<EngineSelection, WingSystem> Engine_table = new Dictionary<EngineSelection, WingSystem>();

        /// <summary>
        /// Each closure holds one captured value and applies it to whichever system it is given, so
        /// one value can be replayed across several engines.
        /// </summary>
        private sealed class ThrottleClosure
        {
            public double value;

            internal void ApplyThrottle(WingSystem system)
            {
                system.Throttle = value;
            }
        }

        private sealed class IceClosure
        {
            public bool enabled;

            internal void ApplyWingHeat(WingSystem system)
            {
                system.SetWingHeat(enabled);
            }
        }

        private sealed class FlapClosure
        {
            public double position;

            internal void ApplyFlaps(WingSystem system)
            {
                // Writes N1_curr through its private setter, which only nested types and
                // WingSystem itself can reach.
                system.N1_curr = position;
            }
        }

        private delegate void ThrottleHandler(WingSystem system, double value);
        private delegate void IceProtectionHandler(WingSystem system, bool value);
        private delegate void IcingHandler(WingSystem system, bool groundFuelReady, SkyCondition.IcingEnum icing, bool antiIce = false);
        private delegate void WingHeatHandler(WingSystem system, bool value);
        private delegate void EngineSelectHandler(EngineSelection selection);
        private delegate void TrimHandler(double value);
        private delegate void SpoilerHandler(bool value);
        private delegate void FuelFlowHandler(double value);
        private delegate WingSystem AircraftFactory(EngineSelection selection);
        private delegate Quantity ValueConverter(AircraftController controller);
    }

    /// <summary>
    /// A struct, so copying a group copies the references to its array and buttons but not the
    /// controls themselves.
    /// </summary>
    public struct ControlGroup
    {
        public string label;
        public Control[] controls;
        public Button firstButton;
        public Button secondButton;

        /// <summary>
        /// The two buttons are kept as given; no null check is made on them or on the control
        /// array.
        /// </summary>
        public ControlGroup(string name, Button lControl, Button rControl, Control[] control)
        {
            firstButton = lControl;
            label = name;
            secondButton = rControl;
  
            controls = control;
        }

    }


}
