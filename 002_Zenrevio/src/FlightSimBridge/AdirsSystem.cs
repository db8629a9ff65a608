/*
 * Builds the ADIRS system for one aircraft and, in its constructor, binds the overhead IRS panel
 * to the bridge: three selector buttons, two selector bindings registered under per-unit prefixes,
 * a display data item, three ACARS alerts, numeric display bindings and six panel-dot indicators.
 * Almost every callback is a method on a single PanelCallbacks instance that holds the aircraft
 * and a back-reference to this object, so all of them read the same live state. The IRS selector
 * instead uses a static delegate cached on PredicateCache and shared by every instance. Two moving
 * averages are exposed as read-only values.
 */
using BeldaLor.Zentenor429;
using ObdeTro;
using System;
using System.Runtime.CompilerServices;

namespace FlightSimBridge
{
	internal partial class AdirsSystem : BaseSystem
	{
		private SelectorBinding[] _selectorBindings;

		private StatusMonitor _statusMonitor;

		private AircraftModel _aircraft;

		public DataItem DisplayItem;

		public IFlightIdentity IrsSelector;

		public IFlightIdentity SystemDisplaySelector;

		public IFlightIdentity DisplaySelector;

		public bool IsAvailable;

		public bool IsTestActive;

		private AlignmentTracker _alignmentTracker;

		/// <summary>
		/// Set to {2, 7, 11} in the constructor.
		/// </summary>
		internal int[] ZentenorLabels;

		internal bool IsDataValid;

		internal bool IsUpdateNeeded;

		/// <summary>
		/// Null until assigned; PreviousDataFlags beside it is nullable in the same way.
		/// </summary>
		internal DataFlags? LastDataFlags;

		internal DataFlags? PreviousDataFlags;

		/// <summary>
		/// Starts at DateTime.MinValue, so any real timestamp compares later than it.
		/// </summary>
		private DateTime _lastUpdateTime;

		private readonly MovingAverage _primaryAverage;

		private readonly MovingAverage _secondaryAverage;

		/// <summary>
		/// Null until a value is first stored.
		/// </summary>
		private double? _previousValue;

		public SelectorBinding[] SelectorBindings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._selectorBindings;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				this._selectorBindings = value;
			}
		}

		public StatusMonitor StatusMonitor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._statusMonitor;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				this._statusMonitor = value;
			}
		}

		public AdirsSystem(AircraftModel y) : base("ADIRS")
		{
			ZentenorLabels = new int[]
			{
				2,
				7,
				11
			};
			// The averages are built with sizes 5 and 3, and their current values are read through
			// PrimaryAverageValue and SecondaryAverageValue.
			this._lastUpdateTime = DateTime.MinValue;
			this._primaryAverage = new MovingAverage(5);
			this._secondaryAverage = new MovingAverage(3);
			// One callback holder serves every delegate created below, so each getter sees this
			// object's current fields through Owner.
			PanelCallbacks LocalClass = new PanelCallbacks();
			LocalClass.Aircraft = y;
			LocalClass.Owner = this;
			this._aircraft = LocalClass.Aircraft;
			// Takes no action delegate, unlike the other two selectors.
			this.SystemDisplaySelector = new ButtonControl("IRS SYS DSPL", EntityLookup.GetEntity(GlobalEntityEnum.S_OH_IRS_SYS_DISP), Availability.Default, new string[]
			{
				"Left",
				"Right"
			});
			// Gives the selector five position names and passes HandleSelectionChanged as its
			// action.
			this.DisplaySelector = new ButtonControl("IRS Disp Sel", EntityLookup.GetEntity(GlobalEntityEnum.S_OH_IRS_DISP_SEL), Availability.Default, new ButtonControl.ButtonAction(LocalClass.HandleSelectionChanged), new string[]
			{
				"TK/GS",
				"Test",
				"PPOS",
				"Wind",
				"HDG/STS"
			});
			// The ?? assignment creates the delegate, bound to the shared PredicateCache.Instance,
			// only on the first construction and reuses it for every later instance.
			this.IrsSelector = new ButtonControl("IRS", EntityLookup.GetEntity(GlobalEntityEnum.S_OH_IRS_SEL), Availability.Default, AdirsSystem.PredicateCache.SelectionAction ?? (AdirsSystem.PredicateCache.SelectionAction = new ButtonControl.ButtonAction(AdirsSystem.PredicateCache.Instance.OnDataChanged)), new string[]
			{
				"Normal",
				"Both on L",
				"Both on R"
			});
			// Index 0 is built with true and index 1 with false. The two registrations below use
			// those indexes, so reordering this array swaps which binding is registered as irs1
			// and which as irs2.
			this.SelectorBindings = new SelectorBinding[]
			{
				new SelectorBinding(LocalClass.Aircraft, true, this.DisplaySelector),
				new SelectorBinding(LocalClass.Aircraft, false, this.DisplaySelector)
			};
			this.StatusMonitor = new StatusMonitor(LocalClass.Aircraft);
			this._alignmentTracker = new AlignmentTracker();
			// Its value comes from BuildDataDescriptor each time the item is read. The two
			// trailing arguments are null.
			this.DisplayItem = new DataItem("IRS Display", Availability.Default, EntityLookup.GetEntity(GlobalEntityEnum.D_OH_IRS), new DataItem.DataItemGetter(LocalClass.BuildDataDescriptor), null, null);
			// The three alerts are constructed here and not stored in any field. Each alert's
			// callback decides whether it applies: CanEnterPosition uses IsLeftSelected and
			// CanStartMotion uses IsRightSelected.
			new AcarsAlert("ENTER IRS POSITION", true, new AcarsAlert.CommandCallback(LocalClass.CanEnterPosition));
			new AcarsAlert("IRS MOTION", true, new AcarsAlert.CommandCallback(LocalClass.CanStartMotion));
			new AcarsAlert("VERIFY POSITION", true, new AcarsAlert.CommandCallback(LocalClass.CanVerifyPosition));
			ZentenorRegistry.Register("aircraft.irs1.", this.SelectorBindings[0]);
			ZentenorRegistry.Register("aircraft.irs2.", this.SelectorBindings[1]);
			// Six numeric bindings cover the left and right number, mode and character state, each
			// with a default of 0.0.
			new ControlBinding("IRS Display left number", EntityLookup.GetEntity(GlobalEntityEnum.N_IRS_DISP_LEFT), Availability.Default, new ControlBinding.NumericValueGetter(LocalClass.GetLeftNumber), 0.0);
			new ControlBinding("IRS Display right number", EntityLookup.GetEntity(GlobalEntityEnum.N_IRS_DISP_RIGHT), Availability.Default, new ControlBinding.NumericValueGetter(LocalClass.GetRightNumber), 0.0);
			new ControlBinding("IRS Display left mode", EntityLookup.GetEntity(GlobalEntityEnum.N_IRS_DISP_LEFT_MODE), Availability.Default, new ControlBinding.NumericValueGetter(LocalClass.GetLeftMode), 0.0);
			new ControlBinding("IRS Display right mode", EntityLookup.GetEntity(GlobalEntityEnum.N_IRS_DISP_RIGHT_MODE), Availability.Default, new ControlBinding.NumericValueGetter(LocalClass.GetRightMode), 0.0);
			new ControlBinding("IRS Display left char state", EntityLookup.GetEntity(GlobalEntityEnum.N_IRS_DISP_LEFT_CHAR_STATE), Availability.Default, new ControlBinding.NumericValueGetter(LocalClass.GetLeftCharState), 0.0);
			new ControlBinding("IRS Display right char state", EntityLookup.GetEntity(GlobalEntityEnum.N_IRS_DISP_RIGHT_CHAR_STATE), Availability.Default, new ControlBinding.NumericValueGetter(LocalClass.GetRightCharState), 0.0);
			// One indicator per panel dot, each with its own getter.
			new IndicatorBinding("IRS Panel dot 1", EntityLookup.GetEntity(GlobalEntityEnum.I_OH_IRS_DOT1), Availability.Default, new IndicatorBinding.IndicatorStateGetter(LocalClass.GetDot1State));
			new IndicatorBinding("IRS Panel dot 2", EntityLookup.GetEntity(GlobalEntityEnum.I_OH_IRS_DOT2), Availability.Default, new IndicatorBinding.IndicatorStateGetter(LocalClass.GetDot2State));
			new IndicatorBinding("IRS Panel dot 3", EntityLookup.GetEntity(GlobalEntityEnum.I_OH_IRS_DOT3), Availability.Default, new IndicatorBinding.IndicatorStateGetter(LocalClass.GetDot3State));
			new IndicatorBinding("IRS Panel dot 4", EntityLookup.GetEntity(GlobalEntityEnum.I_OH_IRS_DOT4), Availability.Default, new IndicatorBinding.IndicatorStateGetter(LocalClass.GetDot4State));
			new IndicatorBinding("IRS Panel dot 5", EntityLookup.GetEntity(GlobalEntityEnum.I_OH_IRS_DOT5), Availability.Default, new IndicatorBinding.IndicatorStateGetter(LocalClass.GetDot5State));
			new IndicatorBinding("IRS Panel dot 6", EntityLookup.GetEntity(GlobalEntityEnum.I_OH_IRS_DOT6), Availability.Default, new IndicatorBinding.IndicatorStateGetter(LocalClass.GetDot6State));
			new ControlBinding("Pressure altitude", EntityLookup.GetEntity(GlobalEntityEnum.N_AIR_PRESSURE_ALT), Availability.Default, new ControlBinding.NumericValueGetter(LocalClass.GetPressureAltitude), 0.0);
		}

		/// <summary>
		/// Reads the average's current value on every access; nothing is cached here.
		/// </summary>
		public double PrimaryAverageValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._primaryAverage.Value;
			}
		}

		public double SecondaryAverageValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._secondaryAverage.Value;
			}
		}

		private sealed partial class PanelCallbacks
		{
			/// <summary>
			/// Same reference that was passed to the constructor and stored in _aircraft.
			/// </summary>
			public AircraftModel Aircraft;

			public AdirsSystem Owner;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public PanelCallbacks()
			{
			}

			/// <summary>
			/// Returns the owner's IsLeftSelected, so the ENTER IRS POSITION alert follows the left
			/// selection.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool CanEnterPosition()
			{
				return this.Owner.IsLeftSelected;
			}

			/// <summary>
			/// Returns the owner's IsRightSelected and backs the IRS MOTION alert.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool CanStartMotion()
			{
				return this.Owner.IsRightSelected;
			}
		}

		[Serializable]
		private sealed partial class PredicateCache
		{
			/// <summary>
			/// Static and null until assigned, like the other Predicate fields.
			/// </summary>
			public static Func<SelectorBinding, bool> Predicate1;

			public static ButtonControl.ButtonAction SelectionAction;

			public static Func<SelectorBinding, bool> Predicate2;

			public static Func<SelectorBinding, bool> Predicate3;

			public static Func<SelectorBinding, bool> Predicate4;

			/// <summary>
			/// The shared target of SelectionAction and of all the instance tests below.
			/// </summary>
			public static readonly AdirsSystem.PredicateCache Instance = new AdirsSystem.PredicateCache();

			[MethodImpl(MethodImplOptions.NoInlining)]
			public PredicateCache()
			{
			}

			/// <summary>
			/// True only for a binding whose Status is ATT.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsAttentionStatus(SelectorBinding y)
			{
				return y.Status == SelectorBinding.StatusKind.ATT;
			}

			/// <summary>
			/// Delegates entirely to the binding's own IsValid check.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsSelectorValid(SelectorBinding y)
			{
				return y.IsValid();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsPowered(SelectorBinding y)
			{
				return y.IsPowered;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool HasLeftSelection(SelectorBinding y)
			{
				return y.IsLeftSelected;
			}
		}
	}
}
