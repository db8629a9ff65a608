/*
 * Builds a fuel pump element with an Off/On switch, a failure entry and a LOW PRESSURE lamp in the
 * fuel warning group, then places it between a source element and a target element in the element
 * tree. The auxiliary flag picks which light source powers the lamp, and the pump number picks an
 * internal code. ToString2 reports the name given at construction.
 */
using ObdeTro;


using System.Security.Cryptography;
using System.Windows.Forms;
using System.Media;
using System.Runtime;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using AlteLin;


internal partial class FuelPump : Element {
	private int pumpCode;
	private MultiStateSwitch pumpSwitch;
	private IndicatorLamp lowPressureLight;
	private Element source;
	private Element target;
	private int pumpNumber;
	private bool isRunning;
	private bool isAuxiliary;
	private bool isFaulted;
	private string pumpName;
	private Aircraft aircraft;
	private double supplyPressure;
	
	/// <summary>
	/// Builds the pump, its OFF/ON switch, its failure entry and its LOW PRESSURE lamp, then
	/// links the source below the pump and the pump below the target.
	/// </summary>
	public FuelPump(Aircraft aircraft, string name, string category, GlobalEntityEnum switchEntity, GlobalEntityEnum lightEntity, Element source, Element target, int pumpNumber, bool isAuxiliary) {
		this.aircraft = aircraft;
		this.source = source;
		this.target = target;
		this.pumpNumber = pumpNumber;
		this.pumpName = name;
		this.isAuxiliary = isAuxiliary;
		// Pump number 1 gets code 7; any other number, including 0 or 2, gets 4.
		if ((pumpNumber == 1)) {
			this.pumpCode = 7;
		}
		else {
			this.pumpCode = 4;
		}
		this.pumpSwitch = new MultiStateSwitch(name, EntityResolver.ToEntityId(switchEntity), ElementCategory.Fuel, new string[] {
                    "Off",
                    "On"});
		// Switch position 0 is Off and 1 is On, so a cold-and-dark start leaves the pump off and a
		// ready start turns it on.
		IndicatorBus.RegisterDefault(AircraftPhase.ColdAndDark, this.pumpSwitch, 0);
		IndicatorBus.RegisterDefault(AircraftPhase.Ready, this.pumpSwitch, 1);
		this.NotifyAnnotation(new NetworkElement((name + " pump"), ((BeldaLor.GlobalEntityId)(null)), new CyvoTor.ATA(new short[] {
                        ((short)(28))}), "The fuel pump has failed.", category, name, new Interop.GenerationMode[1]));
		// Auxiliary pumps take light source 5 and all others take source 0; the lamp reads its
		// state through GetLowPressureState.
		this.lowPressureLight = new IndicatorLamp((name + " LP"), "LOW PRESSURE", EntityResolver.ToEntityId(lightEntity), ElementCategory.Fuel, aircraft.ActiveMode.LightSources[( isAuxiliary ? 5 : 0)], new IndicatorLamp.IndicatorStateGetter(new IndicatorLamp.IndicatorStateGetter(this.GetLowPressureState)), ((ElementLinkBase)(WarningIndicators.GetItem(ZenreVio.warningGroupEnum.FUEL))));
		this.AddChild(source);
		target.AddChild(this);
	}
	
	public IndicatorLamp GetLowPressureWarning() {
		return this.lowPressureLight;
	}
	
	public override string ToString2() {
		return this.pumpName;
	}
	
	public bool IsFaulted() {
		return this.isFaulted;
	}
}
