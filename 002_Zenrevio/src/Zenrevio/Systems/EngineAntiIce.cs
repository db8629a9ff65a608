/*
 * Sets up the engine anti-ice controls for an aircraft. The constructor creates a left and a right
 * on/off switch, breaker, cowl valve, overpressure warning and indicator lamp, and one cached page
 * condition. Each cowl valve is driven by its switch, and it depends on its overhead anti-ice
 * element and its breaker. Each lamp reads its state through a delegate method of this class. Only
 * the two valves are kept in fields; the other objects are built here and not stored.
 */
using System.Windows.Forms;
using CyvoTor;
using ObdeTro;
using BeldaLor;

namespace ZenreVio.Systems
{
	/// <summary>
	/// Description of EngineAntiIce.
	/// </summary>
	internal partial class EngineAntiIce : Element
	{
		Aircraft aircraft;

		/// <summary>
		/// Left cowl valve. It is driven by the "Eng Anti-Ice 1" switch and gated by the left
		/// breaker.
		/// </summary>
		PowerComponent CowlVave1;

		PowerComponent CowlVave2;

		public EngineAntiIce(Aircraft v): base() {

            aircraft = v;
            // The valves index DcBuses[0] and DcBuses[1], and the lamps index Nodes[0] and
            // Nodes[3]. The active electrical mode must supply at least that many buses and nodes.
            ElectricalSystem2 electrical = v.ActiveMode;
            // This switch has two positions, named in order "Off" then "On".
            SwitchBase EngineAIOV1 = new MultiStateSwitch("Eng Anti-Ice 1", EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_ENGINE_AI1), PanelGroups.AntiIce, new string[] { "Off", "On" });
            SwitchBase EngineAIOV2 = new MultiStateSwitch("Eng Anti-Ice 2", EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_ENGINE_AI2), PanelGroups.AntiIce, new string[] { "Off", "On" });

            // Control panel - eng anti-ice
            Breaker feather1 = new Breaker("Eng Anti-Ice L", 2d);
            Breaker feather2 = new Breaker("Eng Anti-Ice R", 2d);

            // The last argument holds two inner arrays. The first holds overhead anti-ice element
            // 0, and the second holds breaker feather1.
            CowlVave1 = new PowerComponent("Cowl valve L", EngineAIOV1, EntityResolver.ToEntityId(GlobalEntityEnum.F_COWL_VALVE_L), new ActivityScope(new short[] { 30 }), electrical.DcBuses[0], "Cowl valve open L", EntityResolver.ToEntityId(GlobalEntityEnum.I_OH_COWL_VALVE_L), electrical.BatteryBus, true, 2, "Cowl valve", "Left", new Element[][] { new Element[] { v.Overhead.AntiIceElements[0] }, new Element[] { feather1 } });
            // This mirrors the left valve but uses the right switch, overhead anti-ice element 1,
            // feather2 and DcBuses[1].
            CowlVave2 = new PowerComponent("Cowl valve R", EngineAIOV2, EntityResolver.ToEntityId(GlobalEntityEnum.F_COWL_VALVE_R), new ActivityScope(new short[] { 30 }), electrical.DcBuses[0], "Cowl valve open R", EntityResolver.ToEntityId(GlobalEntityEnum.I_OH_COWL_VALVE_R), electrical.DcBuses[1], true, 2, "Cowl valve", "Right", new Element[][] { new Element[] { v.Overhead.AntiIceElements[1] }, new Element[] { feather2 } });
            
            // Warning
            NetworkElement wCowlPressure1 = new NetworkElement("Cowl overpressure L", null, new ActivityScope(new short[] { 30 }), "A cowl anti ice overpressure situation has been detected. Crew should close the cowl anti ice valve.", "Cowl overpressure", "Left");
            // Both warnings pass null as their second argument and share the same crew message,
            // title and activity scope. Only the side label differs.
            NetworkElement wCowlPressure2 = new NetworkElement("Cowl overpressure R", null, new ActivityScope(new short[] { 30 }), "A cowl anti ice overpressure situation has been detected. Crew should close the cowl anti ice valve.", "Cowl overpressure", "Right");            

			// eng anti-ice
			new IndicatorLamp("Cowl Anti-Ice L", "COWL ANTI-ICE", EntityResolver.ToEntityId(GlobalEntityEnum.I_OH_COWL_AI_L), PanelGroups.EngineIndication, electrical.Nodes[0], new IndicatorLamp.IndicatorStateGetter(GetLeftWarning), WarningIndicators.GetItem(ZenreVio.warningGroupEnum.ANTI_ICE));
			// The right lamp is powered from Nodes[3] and the left from Nodes[0]. Both report into
			// the ANTI_ICE warning group.
			new IndicatorLamp("Cowl Anti-Ice R", "COWL ANTI-ICE", EntityResolver.ToEntityId(GlobalEntityEnum.I_OH_COWL_AI_R), PanelGroups.EngineIndication, electrical.Nodes[3], new IndicatorLamp.IndicatorStateGetter(GetRightWarning), WarningIndicators.GetItem(ZenreVio.warningGroupEnum.ANTI_ICE));
			
			// The "TAI ON ABOVE 10`C" page entry is built with false, and its activation is
			// decided by IsAntiIceOn.
			new PageCache("TAI ON ABOVE 10`C", false, new PageCache.ActivationCondition(IsAntiIceOn));

		}
    }
}
