/*
 * Builds the overhead IRS panel component. The constructor creates three multi-position switches,
 * two selector positions, an air-data unit, a display parameter, scratchpad messages, numeric
 * readouts and six indicator lights. Most of these are handed getter or handler delegates on one
 * shared SetupContext, so every later read goes back through its Owner reference to this
 * instance's live fields. The IRS switch instead gets a handler cached in a static field of
 * PredicateCache, which every instance shares. The timers, flags and last-seen data flags declared
 * below hold the state those delegates and the rest of the partial class work from.
 */
using System;
using System.Runtime.CompilerServices;
using BeldaLor.Zentenor429;

namespace AircraftSystems
{
	internal partial class AdirsDisplay : CockpitComponent
	{
		/// <summary>
		/// Holds two positions: index 0 is built with true and index 1 with false, and they are
		/// registered as irs1 and irs2 in that order. The setter is private, and only the
		/// constructor assigns it.
		/// </summary>
		public SelectorPosition[] SelectorItems
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.selectorItems;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				this.selectorItems = value;
			}
		}

		public AirDataUnit Mode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.mode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set
			{
				this.mode = value;
			}
		}

		/// <summary>
		/// Order matters here: the context and DisplaySelectSwitch must exist before the selector
		/// positions and delegates that capture them are built.
		/// </summary>
		public AdirsDisplay(AircraftModel aircraft) : base("ADIRS")
		{
			this.ValidStages = new int[]
			{
				2,
				7,
				11
			};
			// DateTime.MinValue is the earliest representable time, so any real timestamp compares
			// later than this starting value.
			this.lastUpdateTime = DateTime.MinValue;
			// AlignmentCountdown and SpoolCountdown read these two timers through their Value.
			this.alignmentTimer = new ScaledValue(5);
			this.spoolTimer = new ScaledValue(3);
			// One context instance backs every delegate below, so each getter reads this
			// component's current state through Owner rather than a copy taken at construction.
			AdirsDisplay.SetupContext context = new AdirsDisplay.SetupContext();
			context.Aircraft = aircraft;
			context.Owner = this;
			// aircraftModel keeps the same reference that was passed to the constructor, taken via
			// the context.
			this.aircraftModel = context.Aircraft;
			this.DisplaySwitch = new MultiPositionSwitch("IRS SYS DSPL", EntityLookup.Find(ObdeTro.GlobalEntityEnum.S_OH_IRS_SYS_DISP), AnnunciatorPanel.AircraftGroup, new string[]
			{
				"Left",
				"Right"
			});
			// This switch gets context.SetOutputState as its action handler. It is also passed to
			// both selector positions below, so it must be created before them.
			this.DisplaySelectSwitch = new MultiPositionSwitch("IRS Disp Sel", EntityLookup.Find(ObdeTro.GlobalEntityEnum.S_OH_IRS_DISP_SEL), AnnunciatorPanel.AircraftGroup, new MultiPositionSwitch.ActionHandler(context.SetOutputState), new string[]
			{
				"TK/GS",
				"Test",
				"PPOS",
				"Wind",
				"HDG/STS"
			});
			// The ?? builds the handler only while the static field is null; the first
			// AdirsDisplay stores a delegate bound to the shared PredicateCache.Instance, and
			// later instances reuse that same delegate.
			this.IrsSwitch = new MultiPositionSwitch("IRS", EntityLookup.Find(ObdeTro.GlobalEntityEnum.S_OH_IRS_SEL), AnnunciatorPanel.AircraftGroup, AdirsDisplay.PredicateCache.IsAttentionRequired ?? (AdirsDisplay.PredicateCache.IsAttentionRequired = new MultiPositionSwitch.ActionHandler(AdirsDisplay.PredicateCache.Instance.ApplyTimedState)), new string[]
			{
				"Normal",
				"Both on L",
				"Both on R"
			});
			// Both positions share DisplaySelectSwitch; the true/false argument is the only
			// difference between them.
			this.SelectorItems = new SelectorPosition[]
			{
				new SelectorPosition(context.Aircraft, true, this.DisplaySelectSwitch),
				new SelectorPosition(context.Aircraft, false, this.DisplaySelectSwitch)
			};
			this.Mode = new AirDataUnit(context.Aircraft);
			this.alignmentState = new IrsAlignmentState();
			this.DisplayParameter = new IrsDisplayParameter("IRS Display", AnnunciatorPanel.AircraftGroup, EntityLookup.Find(ObdeTro.GlobalEntityEnum.D_OH_IRS), new IrsDisplayParameter.DisplayDataProvider(context.GetDisplayData), null, null);
			// These messages are not stored in any field here; each reads its flag through a
			// context callback whenever it is evaluated.
			new ScratchpadMessage("ENTER IRS POSITION", true, new ScratchpadMessage.BoolProvider(context.IsEnterPositionReady));
			new ScratchpadMessage("IRS MOTION", true, new ScratchpadMessage.BoolProvider(context.IsMotionReady));
			new ScratchpadMessage("VERIFY POSITION", true, new ScratchpadMessage.BoolProvider(context.IsPositionVerified));
			// The index order ties SelectorItems[0] to the irs1 prefix and SelectorItems[1] to
			// irs2.
			ElementRegistry.Register("aircraft.irs1.", this.SelectorItems[0]);
			ElementRegistry.Register("aircraft.irs2.", this.SelectorItems[1]);
			// Left and right readouts come in pairs (number, mode, char state), each with 0.0 as
			// its last argument.
			new NumericDisplayValue("IRS Display left number", EntityLookup.Find(ObdeTro.GlobalEntityEnum.N_IRS_DISP_LEFT), AnnunciatorPanel.AircraftGroup, new NumericDisplayValue.ValueGetter(context.GetLeftNumber), 0.0);
			new NumericDisplayValue("IRS Display right number", EntityLookup.Find(ObdeTro.GlobalEntityEnum.N_IRS_DISP_RIGHT), AnnunciatorPanel.AircraftGroup, new NumericDisplayValue.ValueGetter(context.GetRightNumber), 0.0);
			new NumericDisplayValue("IRS Display left mode", EntityLookup.Find(ObdeTro.GlobalEntityEnum.N_IRS_DISP_LEFT_MODE), AnnunciatorPanel.AircraftGroup, new NumericDisplayValue.ValueGetter(context.GetLeftMode), 0.0);
			new NumericDisplayValue("IRS Display right mode", EntityLookup.Find(ObdeTro.GlobalEntityEnum.N_IRS_DISP_RIGHT_MODE), AnnunciatorPanel.AircraftGroup, new NumericDisplayValue.ValueGetter(context.GetRightMode), 0.0);
			new NumericDisplayValue("IRS Display left char state", EntityLookup.Find(ObdeTro.GlobalEntityEnum.N_IRS_DISP_LEFT_CHAR_STATE), AnnunciatorPanel.AircraftGroup, new NumericDisplayValue.ValueGetter(context.GetLeftCharState), 0.0);
			new NumericDisplayValue("IRS Display right char state", EntityLookup.Find(ObdeTro.GlobalEntityEnum.N_IRS_DISP_RIGHT_CHAR_STATE), AnnunciatorPanel.AircraftGroup, new NumericDisplayValue.ValueGetter(context.GetRightCharState), 0.0);
			// Each of the six dots has its own context getter, so each light's state is worked out
			// separately.
			new IndicatorLight("IRS Panel dot 1", EntityLookup.Find(ObdeTro.GlobalEntityEnum.I_OH_IRS_DOT1), AnnunciatorPanel.AircraftGroup, new IndicatorLight.StateGetter(context.GetDot1State));
			new IndicatorLight("IRS Panel dot 2", EntityLookup.Find(ObdeTro.GlobalEntityEnum.I_OH_IRS_DOT2), AnnunciatorPanel.AircraftGroup, new IndicatorLight.StateGetter(context.GetDot2State));
			new IndicatorLight("IRS Panel dot 3", EntityLookup.Find(ObdeTro.GlobalEntityEnum.I_OH_IRS_DOT3), AnnunciatorPanel.AircraftGroup, new IndicatorLight.StateGetter(context.GetDot3State));
			new IndicatorLight("IRS Panel dot 4", EntityLookup.Find(ObdeTro.GlobalEntityEnum.I_OH_IRS_DOT4), AnnunciatorPanel.AircraftGroup, new IndicatorLight.StateGetter(context.GetDot4State));
			new IndicatorLight("IRS Panel dot 5", EntityLookup.Find(ObdeTro.GlobalEntityEnum.I_OH_IRS_DOT5), AnnunciatorPanel.AircraftGroup, new IndicatorLight.StateGetter(context.GetDot5State));
			new IndicatorLight("IRS Panel dot 6", EntityLookup.Find(ObdeTro.GlobalEntityEnum.I_OH_IRS_DOT6), AnnunciatorPanel.AircraftGroup, new IndicatorLight.StateGetter(context.GetDot6State));
			new NumericDisplayValue("Pressure altitude", EntityLookup.Find(ObdeTro.GlobalEntityEnum.N_AIR_PRESSURE_ALT), AnnunciatorPanel.AircraftGroup, new NumericDisplayValue.ValueGetter(context.GetPressureAltitude), 0.0);
		}

		public double AlignmentCountdown
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.alignmentTimer.Value;
			}
		}

		public double SpoolCountdown
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.spoolTimer.Value;
			}
		}

		private SelectorPosition[] selectorItems;

		private AirDataUnit mode;

		private AircraftModel aircraftModel;

		public IrsDisplayParameter DisplayParameter;

		public ComponentState IrsSwitch;

		public ComponentState DisplaySwitch;

		public ComponentState DisplaySelectSwitch;

		public bool IsAligned;

		public bool IsReady;

		private IrsAlignmentState alignmentState;

		internal int[] ValidStages;

		internal bool IsAligning;

		internal bool IsFaultLatched;

		/// <summary>
		/// Nullable, so null stays distinct from every DataFlags value for both the left and right
		/// sides.
		/// </summary>
		internal DataFlags? LastLeftFlags;

		internal DataFlags? LastRightFlags;

		private DateTime lastUpdateTime;

		private readonly ScaledValue alignmentTimer;

		private readonly ScaledValue spoolTimer;

		private double? cachedAltitude;

		private sealed partial class SetupContext
		{
			public AircraftModel Aircraft;

			/// <summary>
			/// Back reference through which the context's callbacks read the component's live
			/// properties.
			/// </summary>
			public AdirsDisplay Owner;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public SetupContext()
			{
			}

			/// <summary>
			/// Forwards to Owner on every call, so the scratchpad message sees the current value
			/// rather than one fixed when the delegate was created.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsEnterPositionReady()
			{
				return this.Owner.IsEnterPositionAllowed;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsMotionReady()
			{
				return this.Owner.IsMotionAllowed;
			}
		}

		[Serializable]
		private sealed partial class PredicateCache
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public PredicateCache()
			{
			}

			/// <summary>
			/// True only when the position's Mode equals ATT; any other mode gives false.
			/// </summary>
			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsAttentionActive(SelectorPosition position)
			{
				return position.Mode == SelectorPosition.PositionMode.ATT;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsStatusValid(SelectorPosition position)
			{
				return position.HasValidStatus();
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsEnabled(SelectorPosition position)
			{
				return position.IsEnabled;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal bool IsPanelActive(SelectorPosition position)
			{
				return position.IsPanelActive;
			}

			/// <summary>
			/// The single shared instance; the IRS switch handler cached in IsAttentionRequired is
			/// bound to it.
			/// </summary>
			public static readonly AdirsDisplay.PredicateCache Instance = new AdirsDisplay.PredicateCache();

			/// <summary>
			/// Stays null until the first constructor runs, then holds the ApplyTimedState handler
			/// given to the IRS switch of every instance.
			/// </summary>
			public static MultiPositionSwitch.ActionHandler IsAttentionRequired;

			public static Func<SelectorPosition, bool> isAttentionCandidate;

			public static Func<SelectorPosition, bool> isStatusValidCandidate;

			public static Func<SelectorPosition, bool> isEnabledCandidate;

			public static Func<SelectorPosition, bool> isPanelActiveCandidate;
		}
	}
}
