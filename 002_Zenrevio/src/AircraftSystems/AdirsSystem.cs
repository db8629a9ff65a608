/*
 * Builds the ADIRS overhead panel model in the constructor: three selector switches, two IrsUnit
 * objects that share the display source selector, an AirDataComputer, and the LCD, numeric,
 * annunciator and action items of the panel. Each panel item gets a delegate bound to one
 * SetupContext, which holds the adapter and a back-reference to this system, so item values are
 * read through that context. SharedCallbacks keeps a static instance and static delegate fields,
 * so the IRS mode selector delegate is created once and reused by later AdirsSystem instances. The
 * two smoothing filters expose their current values through read-only properties.
 */
using BeldaLor;
using GalbeRiaInterfaces;
using ObdeTro;
using System;

namespace AircraftSystems
{
    internal partial class AdirsSystem : AircraftSystem
    {
        /// <summary>
        /// Holds exactly two units, set once in the constructor; index 0 is registered under the
        /// "aircraft.irs1." prefix and index 1 under "aircraft.irs2.".
        /// </summary>
        public IrsUnit[] DisplayItems
        {
            get
            {
                return this.displayItems;
            }
            private set
            {
                this.displayItems = value;
            }
        }

        /// <summary>
        /// Set once in the constructor from the adapter held in the setup context.
        /// </summary>
        public AirDataComputer AirData
        {
            get
            {
                return this.airData;
            }
            private set
            {
                this.airData = value;
            }
        }

        private IrsUnit[] displayItems;

        private AirDataComputer airData;

        private AircraftAdapter host;

        public LcdDisplayElement IrsDisplay;

        public IRecordSource IrsModeSelector;

        public IRecordSource SystemSelector;

        public IRecordSource DisplaySourceSelector;

        public bool IsOverridden;

        public bool IsTestActive;

        private StateTrackerContext stateTracker;

        internal int[] ZentenorLabels;

        internal bool IsActivated;

        internal bool IsReady;

        internal Zentenor429.DataFlags? CurrentDataFlags;

        internal Zentenor429.DataFlags? PreviousDataFlags;

        /// <summary>
        /// Starts at DateTime.MinValue, so any real timestamp compares as later than it.
        /// </summary>
        private DateTime lastUpdateTime;

        /// <summary>
        /// Readonly, so FastSmoothedValue always reads the same filter object for the lifetime of
        /// the system.
        /// </summary>
        private readonly SmoothingFilter fastSmoother;

        private readonly SmoothingFilter secondarySmoother;

        private double? lastSampleValue;

        public double FastSmoothedValue
        {
            get
            {
                return this.fastSmoother.Value;
            }
        }

        public double SecondarySmoothedValue
        {
            get
            {
                return this.secondarySmoother.Value;
            }
        }

        /// <summary>
        /// Order matters here: DisplaySourceSelector must exist before the IrsUnit array, because
        /// both units receive it, and DisplayItems must exist before
        /// ControlPropertyAttribute.Register reads indexes 0 and 1.
        /// </summary>
        public AdirsSystem(AircraftAdapter adapter)
            : base("ADIRS")
        {
            this.ZentenorLabels = new int[] { 2, 7, 11 };
            this.lastUpdateTime = DateTime.MinValue;
            this.fastSmoother = new SmoothingFilter(5);
            this.secondarySmoother = new SmoothingFilter(3);
            // One context is shared by every callback created below, so all displays, annunciators
            // and actions read the same Owner and Host.
            var context = new SetupContext()
            {
                Host = adapter,
                Owner = this
            };
            this.host = context.Host;
            this.SystemSelector = new SelectorSwitch("IRS SYS DSPL", EntityLookup.Get(GlobalEntityEnum.S_OH_IRS_SYS_DISP), ControlGroup.Overhead, new string[] { "Left", "Right" });
            // Offers five positions, and switch changes are routed to context.SetLayout.
            this.DisplaySourceSelector = new SelectorSwitch("IRS Disp Sel", EntityLookup.Get(GlobalEntityEnum.S_OH_IRS_DISP_SEL), ControlGroup.Overhead, new SelectorSwitch.SwitchValueSource(context.SetLayout), new string[] { "TK/GS", "Test", "PPOS", "Wind", "HDG/STS" });
            // The ?? assignment creates the delegate only while the static field is still null;
            // every later instance reuses the delegate bound to SharedCallbacks.Instance rather
            // than one tied to this context.
            this.IrsModeSelector = new SelectorSwitch("IRS", EntityLookup.Get(GlobalEntityEnum.S_OH_IRS_SEL), ControlGroup.Overhead, SharedCallbacks.SelectorValueSource ?? (SharedCallbacks.SelectorValueSource = new SelectorSwitch.SwitchValueSource(SharedCallbacks.Instance.SetPairValues)), new string[] { "Normal", "Both on L", "Both on R" });
            // Both units take the same DisplaySourceSelector; the boolean argument is true for the
            // first unit and false for the second.
            this.DisplayItems = new IrsUnit[]
            {
                new IrsUnit(context.Host, true, this.DisplaySourceSelector),
                new IrsUnit(context.Host, false, this.DisplaySourceSelector)
            };
            this.AirData = new AirDataComputer(context.Host);
            this.stateTracker = new StateTrackerContext();
            // The display's settings are supplied by context.CreateDisplayContext.
            this.IrsDisplay = new LcdDisplayElement("IRS Display", ControlGroup.Overhead, EntityLookup.Get(GlobalEntityEnum.D_OH_IRS), new LcdDisplayElement.SettingsGetter(context.CreateDisplayContext), null, null);
            // The three action items are kept only in locals; whether each is available is
            // answered by the context's CanEnterPosition, CanStartMotion and CanVerifyPosition.
            var enterPositionAction = new ActionItem("ENTER IRS POSITION", true, new ActionItem.ActionHandler(context.CanEnterPosition));
            var motionAction = new ActionItem("IRS MOTION", true, new ActionItem.ActionHandler(context.CanStartMotion));
            var verifyPositionAction = new ActionItem("VERIFY POSITION", true, new ActionItem.ActionHandler(context.CanVerifyPosition));
            ControlPropertyAttribute.Register("aircraft.irs1.", this.DisplayItems[0]);
            ControlPropertyAttribute.Register("aircraft.irs2.", this.DisplayItems[1]);
            // The six numeric readouts start at 0.0 and take their values from separate left and
            // right getters on the context for number, mode and character code.
            var leftNumberDisplay = new NumericDisplayItem("IRS Display left number", EntityLookup.Get(GlobalEntityEnum.N_IRS_DISP_LEFT), ControlGroup.Overhead, new NumericDisplayItem.ValueSource(context.GetLeftNumber), 0.0);
            var rightNumberDisplay = new NumericDisplayItem("IRS Display right number", EntityLookup.Get(GlobalEntityEnum.N_IRS_DISP_RIGHT), ControlGroup.Overhead, new NumericDisplayItem.ValueSource(context.GetRightNumber), 0.0);
            var leftModeDisplay = new NumericDisplayItem("IRS Display left mode", EntityLookup.Get(GlobalEntityEnum.N_IRS_DISP_LEFT_MODE), ControlGroup.Overhead, new NumericDisplayItem.ValueSource(context.GetLeftMode), 0.0);
            var rightModeDisplay = new NumericDisplayItem("IRS Display right mode", EntityLookup.Get(GlobalEntityEnum.N_IRS_DISP_RIGHT_MODE), ControlGroup.Overhead, new NumericDisplayItem.ValueSource(context.GetRightMode), 0.0);
            var leftCharStateDisplay = new NumericDisplayItem("IRS Display left char state", EntityLookup.Get(GlobalEntityEnum.N_IRS_DISP_LEFT_CHAR_STATE), ControlGroup.Overhead, new NumericDisplayItem.ValueSource(context.GetLeftCharCode), 0.0);
            var rightCharStateDisplay = new NumericDisplayItem("IRS Display right char state", EntityLookup.Get(GlobalEntityEnum.N_IRS_DISP_RIGHT_CHAR_STATE), ControlGroup.Overhead, new NumericDisplayItem.ValueSource(context.GetRightCharCode), 0.0);
            // Each of the six panel dots has its own state getter on the context, so every dot can
            // be lit independently.
            var dot1 = new Annunciator("IRS Panel dot 1", EntityLookup.Get(GlobalEntityEnum.I_OH_IRS_DOT1), ControlGroup.Overhead, new Annunciator.IndicatorStateSource(context.GetDot1State));
            var dot2 = new Annunciator("IRS Panel dot 2", EntityLookup.Get(GlobalEntityEnum.I_OH_IRS_DOT2), ControlGroup.Overhead, new Annunciator.IndicatorStateSource(context.GetDot2State));
            var dot3 = new Annunciator("IRS Panel dot 3", EntityLookup.Get(GlobalEntityEnum.I_OH_IRS_DOT3), ControlGroup.Overhead, new Annunciator.IndicatorStateSource(context.GetDot3State));
            var dot4 = new Annunciator("IRS Panel dot 4", EntityLookup.Get(GlobalEntityEnum.I_OH_IRS_DOT4), ControlGroup.Overhead, new Annunciator.IndicatorStateSource(context.GetDot4State));
            var dot5 = new Annunciator("IRS Panel dot 5", EntityLookup.Get(GlobalEntityEnum.I_OH_IRS_DOT5), ControlGroup.Overhead, new Annunciator.IndicatorStateSource(context.GetDot5State));
            var dot6 = new Annunciator("IRS Panel dot 6", EntityLookup.Get(GlobalEntityEnum.I_OH_IRS_DOT6), ControlGroup.Overhead, new Annunciator.IndicatorStateSource(context.GetDot6State));
            // Pressure altitude starts at 0.0 and is read through context.GetPressureAltitude.
            var pressureAltitudeDisplay = new NumericDisplayItem("Pressure altitude", EntityLookup.Get(GlobalEntityEnum.N_AIR_PRESSURE_ALT), ControlGroup.Overhead, new NumericDisplayItem.ValueSource(context.GetPressureAltitude), 0.0);
        }

        private sealed partial class SetupContext
        {
            public AircraftAdapter Host;

            public AdirsSystem Owner;

            /// <summary>
            /// Position entry is offered only while the owning system reports IsOnGround.
            /// </summary>
            internal bool CanEnterPosition()
            {
                return this.Owner.IsOnGround;
            }

            /// <summary>
            /// Returns the owner's IsMoving flag, which gates the IRS MOTION action.
            /// </summary>
            internal bool CanStartMotion()
            {
                return this.Owner.IsMoving;
            }
        }

        [Serializable]
        private sealed partial class SharedCallbacks
        {
            /// <summary>
            /// Single shared instance that the cached selector delegate is bound to.
            /// </summary>
            public static readonly SharedCallbacks Instance = new SharedCallbacks();

            /// <summary>
            /// Static predicate fields stay null until assigned; once set, they are shared by every
            /// AdirsSystem instance.
            /// </summary>
            public static Func<IrsUnit, bool> FilterInactive;

            public static SelectorSwitch.SwitchValueSource SelectorValueSource;

            public static Func<IrsUnit, bool> FilterFlagged;

            public static Func<IrsUnit, bool> FilterEnabled;

            public static Func<IrsUnit, bool> FilterSelected;

            /// <summary>
            /// True only when the unit's status equals ATT; any other status yields false.
            /// </summary>
            internal bool IsAttentionStatus(IrsUnit item)
            {
                return item.Status == IrsUnit.ItemStatus.ATT;
            }

            /// <summary>
            /// Delegates to the unit's own IsValid check.
            /// </summary>
            internal bool IsItemValid(IrsUnit item)
            {
                return item.IsValid();
            }

            internal bool IsItemActive(IrsUnit item)
            {
                return item.IsActive;
            }

            /// <summary>
            /// Reads the unit's own IsOnGround flag, not the owning system's flag used by
            /// CanEnterPosition.
            /// </summary>
            internal bool IsItemOnGround(IrsUnit item)
            {
                return item.IsOnGround;
            }
        }
    }
}
