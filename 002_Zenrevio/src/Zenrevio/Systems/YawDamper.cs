/*
 * Models the yaw damper. The constructor registers an on/off selector switch that calls SetLimit,
 * a warning lamp, two actuator gate elements and a mip gauge. The gates and the lamp query this
 * object's state through delegates. The gauge reads the position from the aircraft passed in. The
 * class also exposes engagement, the aircraft-wide reference value and a tripled output.
 */
using System;
using System.Windows.Forms;
using CyvoTor;
using ObdeTro;
using BeldaLor;

namespace ZenreVio.Systems
{
	/// <summary>
	/// Description of YawDamper.
	/// </summary>
	internal partial class YawDamper : Element
	{
		public YawDamper(Aircraft v) : base("Yaw Damper")
		{
			engaged = false;
			// DateTime.MinValue is earlier than any real timestamp. Each of these three starts out
			// older than any current time.
			lastEventCheck = DateTime.MinValue;
			lastRudderAnimationCheck = DateTime.MinValue;
			lastYawIndicatorRequest = DateTime.MinValue;
			// The selector has two positions, "Off" and "On". Choosing a position calls SetLimit.
			yawDamperSwitch = new SelectorSwitch<uint>("Yaw damper", GlobalEntityEnum.S_OH_YAW_DAMPER, "yawdamper",
			                                          PanelGroups.FlightControls, 2056, new SelectorSwitch<uint>.SelectorItemHandler(SetLimit), new string[] {"Off", "On"});
			new IndicatorLamp(
				"Yaw damper", "YAW DAMPER", EntityResolver.ToEntityId(GlobalEntityEnum.I_OH_YAW_DAMPER), PanelGroups.FlightControls,
				v.ActiveMode.Nodes[3], new IndicatorLamp.IndicatorStateGetter(GetWarningState),
				WarningIndicators.GetItem(ZenreVio.warningGroupEnum.FLT_CONT));
			// The lambda reads offActuatorState each time the gate is queried, so the gate follows
			// later changes to the field.
			new GateElement("Yaw damper off actuator", PanelGroups.FlightControls, EntityResolver.ToEntityId(GlobalEntityEnum.B_YAW_DAMPER_OFF_ACTUATOR),
			                new GateElement.GateStateQuery(() => offActuatorState));
			new GateElement("Yaw damper hold actuator", PanelGroups.FlightControls, EntityResolver.ToEntityId(GlobalEntityEnum.B_YAW_DAMPER_HOLD_ACTUATOR),
			                new GateElement.GateStateQuery(IsHoldEngaged));
			// The gauge marks -10, 0 and 10, labelled Left, Center and Right. Its value is
			// formatted with "{0}".
			new GaugeElement("Yaw damper gauge", PanelGroups.Mip,
			                 EntityResolver.ToEntityId(GlobalEntityEnum.G_MIP_YAW_DAMPER), "{0}", new GaugeElement.ValueGetter(() => v.GetYawDamperPosition()), new int[] {-10, 0, 10}).Labels = new string[] {"Left", "Center", "Right"};
		}

		bool offActuatorState;

		bool engaged;

		MultiStateSwitch yawDamperSwitch;

		DateTime lastEventCheck;

		double rudderPosition;

		double? lastReference;

		double? lastOutput;

		DateTime lastRudderAnimationCheck;

		DateTime lastYawIndicatorRequest;

		[DisplayText]
		public bool Engaged {
			get {
				return engaged;
			}
			private set {
				engaged = value;
			}
		}

		/// <summary>
		/// Reads the global Aircraft.Instance, not the aircraft passed to the constructor.
		/// </summary>
		[DisplayText]
		public double ReferenceValue {
			get {
				return Aircraft.Instance.YawDamperReference;
			}
		}

		/// <summary>
		/// Scales Output by three; for example, an Output of 0.5 returns 1.5.
		/// </summary>
		public double ComputeTripleOutput()
		{
			return Output * 3d;
		}
	}
}
