/*
 * Abstract base for hydraulic pumps: the base constructor attaches the pump under its parent, and
 * this constructor adds an Off/On switch and a LOW PRESSURE lamp. The lamp is powered by the given
 * power source, reports its state through GetLowPressureState and belongs to the hydraulic warning
 * group.
 */
using ObdeTro;


using System.Security.Cryptography;
using System.Windows.Forms;
using System.Media;
using System.Runtime;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using AlteLin;


internal abstract partial class HydraulicPump : PressureSourceBase {
	protected MultiStateSwitch pumpSwitch;
	protected IndicatorLamp lowPressureLight;
	private bool wasLow;
	private int pumpType;
	
	public HydraulicPump(string name, GlobalEntityEnum switchEntity, GlobalEntityEnum lightEntity, Element parent, int pumpType, Element powerSource) : 
			base(name, parent) {
		this.pumpType = pumpType;
		this.pumpSwitch = new MultiStateSwitch(name, EntityResolver.ToEntityId(switchEntity), ElementCategory.Hydraulics, new string[] {
                    "Off",
                    "On"});
		// Off is position 0 and On is 1, so a cold-and-dark start leaves the pump off and a ready
		// start turns it on.
		IndicatorBus.RegisterDefault(AircraftPhase.ColdAndDark, this.pumpSwitch, 0);
		IndicatorBus.RegisterDefault(AircraftPhase.Ready, this.pumpSwitch, 1);
		this.lowPressureLight = new IndicatorLamp((name + " LP"), "LOW PRESSURE", EntityResolver.ToEntityId(lightEntity), ElementCategory.Hydraulics, powerSource, new IndicatorLamp.IndicatorStateGetter(new IndicatorLamp.IndicatorStateGetter(this.GetLowPressureState)), ((ElementLinkBase)(WarningIndicators.GetItem(ZenreVio.warningGroupEnum.HYD))));
	}
}
