/*
 * Builds the aircraft's hydraulic simulation. HydraulicsSystem's constructor creates the overhead
 * switches and three hydraulic elements (A, B and standby), then wires pumps, lamps, a
 * brake-pressure gauge and availability gates to those shared elements. HydraulicPressureCheck
 * receives the same elements and the two flight control switches, and creates three warning lamps
 * whose state comes from its own methods. Read-only properties expose readings from the brake
 * accumulator and the gauge, and report whether each system is enabled. SimulatorModule keeps a
 * static reference to its most recently constructed instance.
 */
using System.Runtime.CompilerServices;
using ObdeTro;
namespace AlteLin
{
public class SimulatorModule : CoreFeatureModule
{
/// <summary>
/// Each construction overwrites this field, so it holds the last SimulatorModule built, or null if
/// none has been built.
/// </summary>
public static SimulatorModule Instance2;

[MethodImpl(MethodImplOptions.NoInlining)]
public SimulatorModule()
{
	Instance2 = this;
}
}
internal partial class HydraulicPressureCheck : Element
{
	internal bool lowPressureAEnabled = true;

	internal bool lowPressureBEnabled = true;

	private Aircraft aircraft;

	private double pressureValueA;

	private double pressureValueB;

	private Element hydraulicA;

	private Element hydraulicB;

	private Element hydraulicStandby;

	private MultiStateSwitch flightControlA;

	private MultiStateSwitch flightControlB;

	public HydraulicPressureCheck(Aircraft plane, Element hydA, Element hydB, Element hydStandby, MultiStateSwitch fltCtrlA, MultiStateSwitch fltCtrlB) : base("Hydcheck")
	{
		aircraft = plane;
		hydraulicA = hydA;
		hydraulicB = hydB;
		hydraulicStandby = hydStandby;
		flightControlA = fltCtrlA;
		flightControlB = fltCtrlB;
		// The three hydraulic elements are passed to RemoveChild on this check. The fields above
		// still keep references to them.
		RemoveChild(hydA);
		RemoveChild(hydB);
		RemoveChild(hydStandby);
		// All three lamps draw power from light bus 3 and belong to the FLT_CONT warning group.
		// Each lamp reads its lit state from the method passed as a delegate.
		new IndicatorLamp("FLT Control low pressure A", "LOW PRESSURE", EntityResolver.ToEntityId(GlobalEntityEnum.I_OH_FLT_CTRL_LOW_PRESS_A), ElementScope.Global, plane.ActiveMode.LightBuses[3], GetLowPressureAState, (ElementLinkBase)WarningIndicators.GetItem(ZenreVio.warningGroupEnum.FLT_CONT));
		new IndicatorLamp("FLT Control low pressure B", "LOW PRESSURE", EntityResolver.ToEntityId(GlobalEntityEnum.I_OH_FLT_CTRL_LOW_PRESS_B), ElementScope.Global, plane.ActiveMode.LightBuses[3], GetLowPressureBState, (ElementLinkBase)WarningIndicators.GetItem(ZenreVio.warningGroupEnum.FLT_CONT));
		new IndicatorLamp("Feel Diff Press", "FEEL DIFF PRESS", EntityResolver.ToEntityId(GlobalEntityEnum.I_OH_FEEL_DIFF_PRESS), ElementScope.Global, plane.ActiveMode.LightBuses[3], GetFeelDiffPressState, (ElementLinkBase)WarningIndicators.GetItem(ZenreVio.warningGroupEnum.FLT_CONT));
	}
}
internal partial class HydraulicsSystem : LabeledItem
{
	private Aircraft aircraft;

	internal MultiStateSwitch flightControlA;

	internal MultiStateSwitch flightControlB;

	private MultiStateSwitch spoilerA;

	private MultiStateSwitch spoilerB;

	private MultiStateSwitch alternateFlaps;

	internal AlternateFlapsControl pumpPowerSupply;

	internal Element hydraulicA;

	internal Element hydraulicB;

	internal Element hydraulicStandby;

	private HydraulicPressureCheck pressureCheck;

	private BrakeAccumulator brakeAccumulator;

	public YawDamper brakes;

	public FlapController controller;

	private GaugeElement brakePressureGauge;

	/// <summary>
	/// Both saved values start at 99. Within this class they are only read and written through the
	/// SavedValueA and SavedValueB properties.
	/// </summary>
	private int savedValueA = 99;

	private int savedValueB = 99;

	public bool StandbyPumpOn
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// Returns the brake accumulator's IsCharged flag.
			return brakeAccumulator.IsCharged;
		}
	}

	public double[] PressureHistory
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return brakeAccumulator.Temperatures;
		}
	}

	public double BrakePressurePsi
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// Reads the gauge built in the constructor, which takes its value from
			// GetBrakePressure and so from the accumulator's Capacity.
			return brakePressureGauge.GetCurrentValue();
		}
	}

	public double CircuitPressure
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return brakeAccumulator.GetSystemPressure();
		}
	}

	public int HydraulicAState
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			// The int cast drops any fraction of Scale, so a Scale of 2.7 reports 2.
			return (int)hydraulicA.Scale;
		}
	}

	public int HydraulicBState
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return (int)hydraulicB.Scale;
		}
	}

	public int SavedValueA
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return savedValueA;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			savedValueA = value;
		}
	}

	public int SavedValueB
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return savedValueB;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			savedValueB = value;
		}
	}

	[DisplayText]
	public bool HydraulicAAvailable
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return hydraulicA.IsEnabled();
		}
	}

	[DisplayText]
	public bool HydraulicBAvailable
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return hydraulicB.IsEnabled();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private double GetBrakePressure()
	{
		// Supplies the brake gauge's value. It reads Capacity, not the system pressure that
		// CircuitPressure returns.
		return brakeAccumulator.Capacity;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool IsHydraulicAAvailable()
	{
		// These wrappers give the GateElement constructors a method to bind for system A and
		// system B.
		return HydraulicAAvailable;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool IsHydraulicBAvailable()
	{
		return HydraulicBAvailable;
	}

	public HydraulicsSystem(Aircraft plane) : base("Hydraulics")
	{
		// Registers this instance under the "aircraft.hydraulics." prefix before any of its fields
		// are assigned.
		PropertyMetaAttribute.Register("aircraft.hydraulics.", this);
		aircraft = plane;
		// The index of each label is its switch position: 0 is Off, 1 is Stby Rud, 2 is A On.
		flightControlA = new MultiStateSwitch("Flt Ctrl A", EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_FLT_CTRL_A), ElementScope.Global, new string[3] { "Off", "Stby Rud", "A On" });
		flightControlB = new MultiStateSwitch("Flt Ctrl B", EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_FLT_CTRL_B), ElementScope.Global, new string[3] { "Off", "Stby Rud", "B On" });
		spoilerA = new MultiStateSwitch("Spoiler A", EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_SPOILER_A), ElementScope.Global, new string[2] { "Off", "On" });
		spoilerB = new MultiStateSwitch("Spoiler B", EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_SPOILER_B), ElementScope.Global, new string[2] { "Off", "On" });
		alternateFlaps = new MultiStateSwitch("Alternate flaps", EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_ALT_FLAPS), ElementScope.Global, new string[2] { "Off", "Arm" });
		brakes = new YawDamper(plane);
		controller = new FlapController(this);
		// In ColdAndDark the flight control switches sit at 0 (Off). In Ready they sit at 2 (A On
		// or B On). Both spoiler switches are set to 1 (On) in Ready.
		IndicatorBus.SetPhasePosition(AircraftPhase.ColdAndDark, flightControlA, 0);
		IndicatorBus.SetPhasePosition(AircraftPhase.Ready, flightControlA, 2);
		IndicatorBus.SetPhasePosition(AircraftPhase.ColdAndDark, flightControlB, 0);
		IndicatorBus.SetPhasePosition(AircraftPhase.Ready, flightControlB, 2);
		IndicatorBus.SetPhasePosition(AircraftPhase.ColdAndDark, spoilerA, 0);
		IndicatorBus.SetPhasePosition(AircraftPhase.Ready, spoilerA, 1);
		IndicatorBus.SetPhasePosition(AircraftPhase.ColdAndDark, spoilerB, 0);
		IndicatorBus.SetPhasePosition(AircraftPhase.Ready, spoilerB, 1);
		// These elements must exist before the pressure check, the accumulator and the pumps are
		// built, because each of those receives them as arguments.
		hydraulicA = new Element("Hydraulic A");
		hydraulicB = new Element("Hydraulic B");
		hydraulicStandby = new Element("Hydraulic Standby");
		pressureCheck = new HydraulicPressureCheck(plane, hydraulicA, hydraulicB, hydraulicStandby, flightControlA, flightControlB);
		// This element is powered from power buses 0 and 1 through the ConnectorNode below. It is
		// shared by the alternate flaps control and the standby pump.
		Element pumpSource = new Element("Hyd SB pump powersource");
		pumpPowerSupply = new AlternateFlapsControl(alternateFlaps, pumpSource);
		brakeAccumulator = new BrakeAccumulator(hydraulicA, hydraulicB);
		// Engine pump index 0 drives system A and index 1 drives system B.
		new HydraulicPumpFailure("Hyd ENG1", hydraulicA, plane, 0);
		new HydraulicPumpFailure("Hyd ENG2", hydraulicB, plane, 1);
		new ConnectorNode(pumpSource, new Element[2] { plane.ActiveMode.PowerBuses[0], plane.ActiveMode.PowerBuses[1] });
		// The electric pumps are cross-wired. "Hyd ELEC2" is on power bus 1 and feeds system A,
		// while "Hyd ELEC1" is on power bus 0 and feeds system B.
		new ElectricHydraulicPump(plane, "Hyd ELEC2", 0, plane.ActiveMode.PowerBuses[1], hydraulicA);
		new ElectricHydraulicPump(plane, "Hyd ELEC1", 1, plane.ActiveMode.PowerBuses[0], hydraulicB);
		new StandbyHydraulicPump("Hyd Standby pump", pumpSource, plane, hydraulicA, hydraulicB, hydraulicStandby, alternateFlaps, flightControlA, flightControlB);
		new IndicatorLamp("Stdby Rud On", EntityResolver.ToEntityId(GlobalEntityEnum.I_OH_STDBY_RUD_ON), ElementScope.Global, plane.ActiveMode.LightBuses[3], GetStandbyRudderState);
		// The gauge has marks from 0 to 4000 PSI in steps of 1000. The "{0:0}" format shows no
		// decimals, so a value of 2999.6 displays as "3000 PSI".
		brakePressureGauge = new GroupGauge("Brake pressure", ElementScope.Global, EntityResolver.ToEntityId(GlobalEntityEnum.G_MIP_BRAKE_PRESSURE), "{0:0} PSI", new Element[1] { plane.ActiveMode.GaugeBus }, GetBrakePressure, new int[5] { 0, 1000, 2000, 3000, 4000 });
		// The combined gate uses IsHydraulicsAvailable, while the A and B gates use the
		// single-system wrappers above.
		new GateElement("Hydraulics available", ElementScope.Global, EntityResolver.ToEntityId(GlobalEntityEnum.B_HYDRAULICS_AVAILABLE), IsHydraulicsAvailable);
		new GateElement("Hydraulics A available", ElementScope.Global, EntityResolver.ToEntityId(GlobalEntityEnum.B_HYDRAULICS_AVAILABLE_A), IsHydraulicAAvailable);
		new GateElement("Hydraulics B available", ElementScope.Global, EntityResolver.ToEntityId(GlobalEntityEnum.B_HYDRAULICS_AVAILABLE_B), IsHydraulicBAvailable);
	}
}
}
