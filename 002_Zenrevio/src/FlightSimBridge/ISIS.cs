/*
 * Binds the ISIS panel's buttons and baro encoder, and leading-edge flap and slat indicator
 * lights, to entities fetched from EntityLookup. The IsisPanel constructor creates one control per
 * ISFD key plus an encoder, each wired to a method on a private ControlContext that carries the
 * panel and its AircraftModel. FlapSlatLights builds two or three IndicatorControl objects whose
 * state getters live on an IndicatorContext in the same way. Nearly all behaviour, from the
 * callbacks to UpdateIndicators and UpdateAngle, is resolved at call time. The member fetches a
 * delegate from Module1.Invoke by a fixed number, casts it to a private handler type and passes
 * itself or its context as the first argument.
 */
using CyvoTor;
using BeldaLor;
using ObdeTro;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace FlightSimBridge
{
    /// <summary>
    /// Registers with BaseSystem under the name "ISIS"; its private fields are the state that the
    /// looked-up handlers can reach through the panel instance passed to them.
    /// </summary>
    class IsisPanel : BaseSystem
    {
        /// <summary>
        /// Reads and writes the backing field directly; the catch only rethrows, so exceptions pass
        /// through with their stack intact. The constructor sets it to 255.
        /// </summary>
        public int Brightness { [MethodImpl(MethodImplOptions.NoInlining)] get { try { return brightness; } catch { throw; } } [MethodImpl(MethodImplOptions.NoInlining)] set { try { brightness = value; } catch { throw; } } }

        /// <summary>
        /// The same AircraftModel reference is also handed to ControlContext, so the panel-level
        /// handlers and the button handlers work on one model.
        /// </summary>
        private AircraftModel simulation;
        private BaseSystem parent;

        /// <summary>
        /// One instance is made per panel, and its methods become the ButtonAction and
        /// EncoderAction delegates. Each control callback therefore reaches its handler with this
        /// context, which carries the owner and the model, as the first argument.
        /// </summary>
        private sealed class ControlContext
        {
            /// <summary>
            /// Each handler type mirrors the signature of the delegate looked up for the method of
            /// the same name; the cast throws InvalidCastException if the stored object is of
            /// another type.
            /// </summary>
            private delegate void SetIsfdPlusHandler(ControlContext p0, int p1, int p2);

            private delegate void SetIsfdMinusHandler(ControlContext p0, int p1, int p2);

            private delegate void SetIsfdHpInchHandler(ControlContext p0, int p1, int p2);

            private delegate void SetIsfdRstHandler(ControlContext p0, int p1, int p2);

            private delegate void SetIsfdAppHandler(ControlContext p0, int p1, int p2);

            private delegate void SetBaroEncoderHandler(ControlContext p0, int p1);

            private delegate void SetBaroStdHandler(ControlContext p0, int p1, int p2);

            /// <summary>
            /// Assigned before any control receives a callback delegate from this context.
            /// </summary>
            public IsisPanel owner;

            public AircraftModel simulation;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ControlContext()
            {
            }

            /// <summary>
            /// Forwards the button's previous and current values, with this context, to the
            /// looked-up handler; the two-int signature is what lets it be wrapped as a
            /// ButtonAction.
            /// </summary>
            internal void SetIsfdPlus(int previous, int current)
            {
                try
                {
                    ((SetIsfdPlusHandler)Module1.Invoke.Invoke(879))(this, previous, current);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Same forwarding pattern as SetIsfdPlus, with its own handler number.
            /// </summary>
            internal void SetIsfdMinus(int previous, int current)
            {
                try
                {
                    ((SetIsfdMinusHandler)Module1.Invoke.Invoke(880))(this, previous, current);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Same forwarding pattern, bound to the HP/IN button.
            /// </summary>
            internal void SetIsfdHpInch(int previous, int current)
            {
                try
                {
                    ((SetIsfdHpInchHandler)Module1.Invoke.Invoke(881))(this, previous, current);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Same forwarding pattern, bound to the RST button.
            /// </summary>
            internal void SetIsfdRst(int previous, int current)
            {
                try
                {
                    ((SetIsfdRstHandler)Module1.Invoke.Invoke(882))(this, previous, current);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Same forwarding pattern, bound to the APP button, whose control the panel does not
            /// keep in a field.
            /// </summary>
            internal void SetIsfdApp(int previous, int current)
            {
                try
                {
                    ((SetIsfdAppHandler)Module1.Invoke.Invoke(883))(this, previous, current);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Takes a single delta instead of a previous/current pair, matching EncoderAction's
            /// signature.
            /// </summary>
            internal void SetBaroEncoder(int delta)
            {
                try
                {
                    ((SetBaroEncoderHandler)Module1.Invoke.Invoke(884))(this, delta);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Same two-value forwarding as the other buttons, bound to the baro STD button.
            /// </summary>
            internal void SetBaroStd(int previous, int current)
            {
                try
                {
                    ((SetBaroStdHandler)Module1.Invoke.Invoke(885))(this, previous, current);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Returned as is by IsEnabled's getter; the IsEnabled setter does not assign it in the
        /// code shown here.
        /// </summary>
        private bool isEnabled;

        /// <summary>
        /// Holds DateTime.MinValue until a handler stores a time; the minus and RST times below
        /// start the same way.
        /// </summary>
        private DateTime plusPressedTime = DateTime.MinValue;

        private DateTime minusPressedTime = DateTime.MinValue;

        /// <summary>
        /// Declared as IFlightIdentity but assigned a ButtonControl, so ButtonControl must be
        /// assignable to that interface; hpInchButton keeps the concrete type instead.
        /// </summary>
        private IFlightIdentity plusButton;

        private IFlightIdentity minusButton;

        private IFlightIdentity rstButton;

        private ButtonControl hpInchButton;

        private DateTime rstPressedTime = DateTime.MinValue;

        private int brightness;

        public bool IsDirty;

        /// <summary>
        /// A new Stopwatch is not running, so it measures nothing until a handler starts it.
        /// </summary>
        private Stopwatch alignmentTimer = new Stopwatch();

        private DateTime lastUpdateTime = DateTime.MinValue;

        /// <summary>
        /// Baro value in effect before any encoder or STD input changes it.
        /// </summary>
        private double baroSetting = 1013.0;

        private bool isBaroStd;

        private DateTime baroChangedTime = DateTime.MinValue;

        private bool isInitialized;

        private bool isReady;

        private bool isFaulted;

        /// <summary>
        /// Computed by its handler on every read; nothing is cached here, so repeated reads can
        /// give different results.
        /// </summary>
        private bool ShouldUpdate
        {
            get
            {
                try
                {
                    return ((ShouldUpdateHandler)Module1.Invoke.Invoke(869))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Reads return the backing field directly, while writes go through the looked-up handler,
        /// so the field changes only if that handler assigns it.
        /// </summary>
        public bool IsEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isEnabled;
            }
            set
            {
                try
                {
                    ((SetEnabledHandler)Module1.Invoke.Invoke(874))(this, value);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Private integer state result; the work is done entirely by the handler, which receives
        /// the panel.
        /// </summary>
        private int ComputeState()
        {
            try
            {
                return ((ComputeStateHandler)Module1.Invoke.Invoke(875))(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Public to read but only the panel can set it.
        /// </summary>
        public bool IsInitialized
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isInitialized;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                try
                {
                    isInitialized = value;
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Plain field access through a private setter; IsFaulted below follows the same pattern.
        /// </summary>
        public bool IsReady
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isReady;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                isReady = value;
            }
        }

        public bool IsFaulted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return isFaulted;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                isFaulted = value;
            }
        }

        /// <summary>
        /// Evaluated by its handler on every read, like the other handler-backed properties.
        /// </summary>
        public bool IsTestMode
        {
            get
            {
                try
                {
                    return ((IsTestModeHandler)Module1.Invoke.Invoke(870))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// A nullable result, so callers must handle null as well as an integer.
        /// </summary>
        public int? SelectedMode
        {
            get
            {
                try
                {
                    return ((SelectedModeHandler)Module1.Invoke.Invoke(871))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Handler-backed, with no caching between reads.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                try
                {
                    return ((IsLockedHandler)Module1.Invoke.Invoke(872))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Private and handler-backed; only code with access to the panel can read it.
        /// </summary>
        private bool IsSimulating
        {
            get
            {
                try
                {
                    return ((IsSimulatingHandler)Module1.Invoke.Invoke(873))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Order matters: the context is filled in before the first control is built, so every
        /// callback delegate points at a context that already knows its owner and model.
        /// </summary>
        public IsisPanel(AircraftModel simulation, BaseSystem parent) : base("ISIS")
        {
            ControlContext context = new ControlContext();
            context.simulation = simulation;
            context.owner = this;
            // Goes through the property setter, so the value lands in the brightness field.
            Brightness = 255;
            // Read back from the context, so the panel and context hold the same reference.
            this.simulation = context.simulation;
            this.parent = parent;
            // Each button gets a label, its entity from EntityLookup, Availability.Controls, its
            // context callback and the two state names "Off" and "Pushed".
            plusButton = new ButtonControl("ISFD +", EntityLookup.Get(GlobalEntityEnum.S_MIP_ISFD_PLUS), Availability.Controls, new ButtonControl.ButtonAction(context.SetIsfdPlus), new string[]
            {
                "Off",
                "Pushed"
            });
            minusButton = new ButtonControl("ISFD -", EntityLookup.Get(GlobalEntityEnum.S_MIP_ISFD_MINUS), Availability.Controls, new ButtonControl.ButtonAction(context.SetIsfdMinus), new string[]
            {
                "Off",
                "Pushed"
            });
            hpInchButton = new ButtonControl("ISFD HP/IN", EntityLookup.Get(GlobalEntityEnum.S_MIP_ISFD_HP_INCH), Availability.Controls, new ButtonControl.ButtonAction(context.SetIsfdHpInch), new string[]
            {
                "Off",
                "Pushed"
            });
            rstButton = new ButtonControl("ISFD RST", EntityLookup.Get(GlobalEntityEnum.S_MIP_ISFD_RST), Availability.Controls, new ButtonControl.ButtonAction(context.SetIsfdRst), new string[]
            {
                "Off",
                "Pushed"
            });
            // Not stored in a field; the panel keeps no reference to the APP, encoder or STD
            // controls after construction.
            new ButtonControl("ISFD APP", EntityLookup.Get(GlobalEntityEnum.S_MIP_ISFD_APP), Availability.Controls, new ButtonControl.ButtonAction(context.SetIsfdApp), new string[]
            {
                "Off",
                "Pushed"
            });
            // Wired to SetBaroEncoder, which takes a single delta value.
            new EncoderControl("ISFD baro encoder", EntityLookup.Get(GlobalEntityEnum.E_MIP_ISFD_BARO), Availability.Controls, new EncoderControl.EncoderAction(context.SetBaroEncoder));
            new ButtonControl("ISFD baro STD", EntityLookup.Get(GlobalEntityEnum.S_MIP_ISFD_BARO_STD), Availability.Controls, new ButtonControl.ButtonAction(context.SetBaroStd), new string[]
            {
                "Off",
                "Pushed"
            });
        }

        /// <summary>
        /// Nullable like SelectedMode, but resolved through a different handler.
        /// </summary>
        public int? CurrentSelection
        {
            get
            {
                try
                {
                    return ((CurrentSelectionHandler)Module1.Invoke.Invoke(876))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Overrides the base indicator update and leaves all of the work to the looked-up handler.
        /// </summary>
        public override void UpdateIndicators()
        {
            try
            {
                ((UpdateHandler)Module1.Invoke.Invoke(877))(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a double from its handler; it is internal, so only code in the same assembly can
        /// call it.
        /// </summary>
        internal double ReadSimulationTime()
        {
            try
            {
                return ((ReadTimeHandler)Module1.Invoke.Invoke(878))(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Delegate types for the panel-level lookups, each taking the panel as its first argument.
        /// </summary>
        private delegate bool ShouldUpdateHandler(IsisPanel p0);

        private delegate bool IsTestModeHandler(IsisPanel p0);

        private delegate int? SelectedModeHandler(IsisPanel p0);

        private delegate bool IsLockedHandler(IsisPanel p0);

        private delegate bool IsSimulatingHandler(IsisPanel p0);

        private delegate int? CurrentSelectionHandler(IsisPanel p0);

        private delegate void UpdateHandler(IsisPanel p0);

        private delegate void SetEnabledHandler(IsisPanel p0, bool p1);

        private delegate int ComputeStateHandler(IsisPanel p0);

        private delegate double ReadTimeHandler(IsisPanel p0);
    }

    /// <summary>
    /// One instance per leading-edge device, named from its kind and number and owning its
    /// indicator lights.
    /// </summary>
    class FlapSlatLights : BaseSystem
    {
        private delegate void SetAngleHandler(FlapSlatLights p0, double p1);

        /// <summary>
        /// Null until a handler stores an angle.
        /// </summary>
        private double? lastAngle;

        private int position;

        private bool isSlats;

        private bool isActive;

        /// <summary>
        /// Static, so its value is shared by every FlapSlatLights instance; it is false until
        /// assigned.
        /// </summary>
        private static bool globalInitialized;

        /// <summary>
        /// Carries the entities and source for one device so its getters can serve as
        /// IndicatorStateGetter delegates.
        /// </summary>
        private sealed class IndicatorContext
        {
            private delegate IndicatorState GetTransitStateHandler(IndicatorContext p0);

            private delegate IndicatorState GetExtendedStateHandler(IndicatorContext p0);

            private delegate IndicatorState GetFullExtendStateHandler(IndicatorContext p0);

            public GlobalEntityEnum transitEntity;

            public IFlightIdentity source;

            public FlapSlatLights owner;

            public GlobalEntityEnum extendedEntity;

            public bool hasFullExtend;

            public GlobalEntityEnum fullExtendEntity;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public IndicatorContext()
            {
            }

            /// <summary>
            /// Becomes the state getter of the red transit indicator.
            /// </summary>
            internal IndicatorState GetTransitState()
            {
                try
                {
                    return ((GetTransitStateHandler)Module1.Invoke.Invoke(887))(this);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Becomes the state getter of the green extended indicator.
            /// </summary>
            internal IndicatorState GetExtendedState()
            {
                try
                {
                    return ((GetExtendedStateHandler)Module1.Invoke.Invoke(888))(this);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Used only when hasFullExtend is true.
            /// </summary>
            internal IndicatorState GetFullExtendState()
            {
                try
                {
                    return ((GetFullExtendStateHandler)Module1.Invoke.Invoke(889))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Overrides the base angle update and forwards the angle to the looked-up handler.
        /// </summary>
        public override void UpdateAngle(double angle)
        {
            try
            {
                ((SetAngleHandler)Module1.Invoke.Invoke(886))(this, angle);
            }
            catch
            {
                throw;
            }
        }

        internal FlapSlatLights(int number, int position, IFlightIdentity source, bool isSlats, bool hasFullExtend, GlobalEntityEnum transitEntity, GlobalEntityEnum extendedEntity, GlobalEntityEnum fullExtendEntity, BaseSystem parent)
        {
            IndicatorContext context = new IndicatorContext();
            context.transitEntity = transitEntity;
            context.source = source;
            context.extendedEntity = extendedEntity;
            context.hasFullExtend = hasFullExtend;
            context.fullExtendEntity = fullExtendEntity;
            context.owner = this;
            this.position = position;
            this.isSlats = isSlats;
            // For example, isSlats true and number 2 give the Name "LEDevices Slats 2" and the
            // indicators "Slats transit 2" and "Slats extended 2".
            string text = this.isSlats ? "Slats" : "Flaps";
            Name = "LEDevices " + text + " " + number;
            new IndicatorControl(text + " transit " + number, EntityLookup.Get(context.transitEntity), Availability.Indicators, parent, new IndicatorControl.IndicatorStateGetter(context.GetTransitState), IndicatorColor.RED);
            new IndicatorControl(text + " extended " + number, EntityLookup.Get(context.extendedEntity), Availability.Indicators, parent, new IndicatorControl.IndicatorStateGetter(context.GetExtendedState), IndicatorColor.GREEN);
            // The third, green indicator is built only for devices with a full-extend stage;
            // otherwise fullExtendEntity is stored but no control uses it.
            if (context.hasFullExtend)
            {
                new IndicatorControl(text + " fullExtended " + number, EntityLookup.Get(context.fullExtendEntity), Availability.Indicators, parent, new IndicatorControl.IndicatorStateGetter(context.GetFullExtendState), IndicatorColor.GREEN);
            }
        }

        /// <summary>
        /// Empty static constructor; it runs once before first use of the type and does nothing
        /// else.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static FlapSlatLights()
        {
        }
    }
}
