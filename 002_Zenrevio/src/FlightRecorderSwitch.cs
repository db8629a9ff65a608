/*
 * Wires up the flight recorder panel: an OFF lamp on electrical node 3 that reports into the
 * overhead warning group and takes its state from GetState, and a two-state Normal/Test switch
 * kept in recorderSwitch. The aircraft's first DC bus is stored but removed from this element's
 * children.
 */
using AlteLin;
using ObdeTro;

internal partial class FlightRecorderSwitch : Element
{
	public FlightRecorderSwitch(Aircraft aircraft) : base("FlightRecorder")
	{
		this.aircraft = aircraft;
		this.dcBus = aircraft.ActiveMode.DcBuses[0];
		this.RemoveChild(this.dcBus);
		new IndicatorLamp("Flight recorder off", "OFF", EntityResolver.ToEntityId(GlobalEntityEnum.I_OH_FLIGHT_REC), ElementCategory._gjoBHtCn6AJ2kTUe4K57zCbzwLx, aircraft.ActiveMode.Nodes[3], new IndicatorLamp.IndicatorStateGetter(this.GetState), (ElementLinkBase)WarningIndicators.GetItem(ZenreVio.warningGroupEnum.OVERHEAD));
		this.recorderSwitch = new MultiStateSwitch("Flight recorder", EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_FLIGHT_REC), ElementCategory._gjoBHtCn6AJ2kTUe4K57zCbzwLx, new string[]
		{
			"Normal",
			"Test"
		});
	}

	private bool wasActive;

	private Aircraft aircraft;

	private Element dcBus;

	private MultiStateSwitch recorderSwitch;
}
