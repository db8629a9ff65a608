/*
 * Builds the ADIRS overhead panel: it creates its selector switches, two IRS units, an air data
 * computer and a display, and links each control to a panel entity. A single DisplayContext holds
 * the aircraft and the owning panel, and supplies all the callbacks: switch changes, display text,
 * numeric readouts, dot states and procedure conditions. The context fields must be set before any
 * callback is bound, because those callbacks read them later through the context.
 */
using System;
using BeldaLor.Zentenor429;
using ObdeTro;

#pragma warning disable

namespace Aircraft_Systems
{
	internal partial class AdirsPanel : EntityBinding
	{
		AircraftBridge _aircraft;
		public DisplayIndicator Display;
		public IAircraftSource IrsSelector;
		public IAircraftSource SystemDisplaySelector;
		public IAircraftSource SourceSelector;
		public bool IsReady;
		public bool IsPositionVerified;
		PositionTracker _positionTracker;

		public IrsUnit[] Units { get; private set; }
		public AirDataComputer AirData { get; private set; }

		/// <summary>
		/// Fixed bus indices for the panel; they are internal, so other code in the assembly can
		/// read or replace them.
		/// </summary>
		internal int[] _connectedDataBusIndex = new int[] { 2, 7, 11 };

		internal bool IsDataValid;
		internal bool IsSwitchCommanded;

		/// <summary>
		/// Null until a value is assigned, so code that reads these must handle the not-yet-set
		/// case.
		/// </summary>
		internal DataFlags? LeftDataFlags;
		internal DataFlags? RightDataFlags;

		DateTime _timePoweredUp = DateTime.MinValue;

		/// <summary>
		/// These two timers are only exposed through LeftTimerValue and RightTimerValue below; the
		/// constructor gives each side a different argument.
		/// </summary>
		readonly DelayTimer _leftTimer;
		readonly DelayTimer _rightTimer;
		double? _lastValue;

		public double LeftTimerValue => _leftTimer.CurrentValue;
		public double RightTimerValue => _rightTimer.CurrentValue;

		public AdirsPanel(AircraftBridge x) : base("ADIRS")
		{
			_leftTimer = new DelayTimer(5);
			_rightTimer = new DelayTimer(3);

			// The context is filled before the block that follows, because every callback created
			// there is bound to this one context object.
			var context = new DisplayContext();
			context.Aircraft = x;
			context.Owner = this;
			{
				// This is the same AircraftBridge passed as x, read back through the context.
				_aircraft = context.Aircraft;

				SystemDisplaySelector = new MultiStateSwitch("IRS SYS DSPL", EntityLookup.GetEntity(GlobalEntityEnum.S_OH_IRS_SYS_DISP), ControlGroups.Adirs, new string[] { "Left", "Right" });

				// This must be created before Units, because both IRS units receive this same
				// selector instance.
				SourceSelector = new MultiStateSwitch("IRS Disp Sel", EntityLookup.GetEntity(GlobalEntityEnum.S_OH_IRS_DISP_SEL), ControlGroups.Adirs, new MultiStateSwitch.ChangeCallback(context.OnDisplaySelectorChanged), new string[] { "TK/GS", "Test", "PPOS", "Wind", "HDG/STS" });

				// The ??= stores the callback in a static field the first time, so later panels
				// reuse that same delegate instead of creating another.
				IrsSelector = new MultiStateSwitch("IRS", EntityLookup.GetEntity(GlobalEntityEnum.S_OH_IRS_SEL), ControlGroups.Adirs, UnitPredicates.ValueChanged ??= new MultiStateSwitch.ChangeCallback(UnitPredicates.Instance.ApplyDataFlags), new string[] { "Normal", "Both on L", "Both on R" });

				// The first unit gets true and the second gets false, and the order in this array
				// fixes which unit is bound to the irs1 and irs2 prefixes below.
				Units = new IrsUnit[] {
					new IrsUnit(context.Aircraft, true, SourceSelector),
					new IrsUnit(context.Aircraft, false, SourceSelector)
				};

				AirData = new AirDataComputer(context.Aircraft);

				_positionTracker = new PositionTracker();

				// The display gets its content by calling context.GetDisplayData, and the last two
				// arguments are passed as null.
				Display = new DisplayIndicator("IRS Display", ControlGroups.Adirs, EntityLookup.GetEntity(GlobalEntityEnum.D_OH_IRS), new DisplayIndicator.ProviderCallback(context.GetDisplayData), null, null);

				new ProcedureStep("ENTER IRS POSITION", true, new ProcedureStep.ConditionCallback(context.IsLeftSideOn));
				new ProcedureStep("IRS MOTION", true, new ProcedureStep.ConditionCallback(context.IsRightSideOn));
				new ProcedureStep("VERIFY POSITION", true, new ProcedureStep.ConditionCallback(context.IsTestRequested));

				// Each unit gets its own prefix, so swapping the Units order would swap which
				// names refer to which unit.
				DataRefAttribute.AssignDataRefs("aircraft.irs1.", Units[0]);
				DataRefAttribute.AssignDataRefs("aircraft.irs2.", Units[1]);

				new NumericDataItem("IRS Display left number", EntityLookup.GetEntity(GlobalEntityEnum.N_IRS_DISP_LEFT), ControlGroups.Adirs, new NumericDataItem.ValueGetter(context.GetLeftNumber), 0d);

				new NumericDataItem("IRS Display right number", EntityLookup.GetEntity(GlobalEntityEnum.N_IRS_DISP_RIGHT), ControlGroups.Adirs, new NumericDataItem.ValueGetter(context.GetRightNumber), 0d);

				new NumericDataItem("IRS Display left char state", EntityLookup.GetEntity(GlobalEntityEnum.N_IRS_DISP_LEFT_CHAR_STATE), ControlGroups.Adirs, new NumericDataItem.ValueGetter(context.GetLeftCharState), 0d);

				new NumericDataItem("IRS Display right char state", EntityLookup.GetEntity(GlobalEntityEnum.N_IRS_DISP_RIGHT_CHAR_STATE), ControlGroups.Adirs, new NumericDataItem.ValueGetter(context.GetRightCharState), 0d);

				// The six dots are created the same way, and each one reads its state from its own
				// numbered context getter.
				new DisarmSwitch("IRS Panel dot 1", EntityLookup.GetEntity(GlobalEntityEnum.I_OH_IRS_DOT1), ControlGroups.Adirs, new DisarmSwitch.DisarmStateHandler(context.GetDot1State));
				new DisarmSwitch("IRS Panel dot 2", EntityLookup.GetEntity(GlobalEntityEnum.I_OH_IRS_DOT2), ControlGroups.Adirs, new DisarmSwitch.DisarmStateHandler(context.GetDot2State));
				new DisarmSwitch("IRS Panel dot 3", EntityLookup.GetEntity(GlobalEntityEnum.I_OH_IRS_DOT3), ControlGroups.Adirs, new DisarmSwitch.DisarmStateHandler(context.GetDot3State));
				new DisarmSwitch("IRS Panel dot 4", EntityLookup.GetEntity(GlobalEntityEnum.I_OH_IRS_DOT4), ControlGroups.Adirs, new DisarmSwitch.DisarmStateHandler(context.GetDot4State));
				new DisarmSwitch("IRS Panel dot 5", EntityLookup.GetEntity(GlobalEntityEnum.I_OH_IRS_DOT5), ControlGroups.Adirs, new DisarmSwitch.DisarmStateHandler(context.GetDot5State));
				new DisarmSwitch("IRS Panel dot 6", EntityLookup.GetEntity(GlobalEntityEnum.I_OH_IRS_DOT6), ControlGroups.Adirs, new DisarmSwitch.DisarmStateHandler(context.GetDot6State));

				new NumericDataItem("Pressure altitude", EntityLookup.GetEntity(GlobalEntityEnum.N_AIR_PRESSURE_ALT), ControlGroups.Adirs, new NumericDataItem.ValueGetter(context.GetPressureAltitude), 0d);
			}
		}
	}
}
