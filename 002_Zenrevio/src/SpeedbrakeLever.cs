/*
 * Builds the speedbrake lever model: a controller whose restow and deploy events go to a callback
 * object holding the aircraft and this lever, an analog input and two gate entities feeding a
 * deployment gauge, and a lever control with three detents and a servo option checkbox. It also
 * creates the armed, extended and do-not-arm lamps, a do-not-arm network element, and the power
 * source used for auto speedbrake. The lamps are built and bound to their press-to-test entities
 * without being kept in fields.
 */
using System;
using System.Windows.Forms;
using BeldaLor;
using AlteLin;

internal partial class SpeedbrakeLever : Element
{
	public SpeedbrakeLever(Aircraft aircraft)
		: base("Speedbrake lever")
	{
		controller = new ObdeTro.SpeedbrakeController();
		deployTime = DateTime.MinValue;
		armTime = DateTime.MinValue;
		// LeverCallbacks carries the aircraft and this lever, so the controller events, gate
		// queries and lamp getters bound to its methods can reach both.
		LeverCallbacks callbacks = new LeverCallbacks();
		callbacks.Panel = aircraft;
		callbacks.Owner = this;
		ServoOptionHandler servoOption = new ServoOptionHandler();
		// This is the same aircraft as the parameter, read back through the callback object.
		this.aircraft = callbacks.Panel;
		controller.onRestow += (callbacks.OnRestow);
		controller.onDeployFromArm += (callbacks.OnDeployFromArm);
		controller.onDeployFromDown += (callbacks.OnDeployFromDown);
		// Each gate polls its own callbacks query for the deploy or restow entity, and both gates
		// plus the analog input feed the deployment gauge below.
		GateElement autoDeployGate = new GateElement("Speedbrake autodeploy", ElementCategory.Input, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_SPEED_BRAKE_DEPLOY), new GateElement.GateStateQuery(callbacks.CanAutoDeploy));
		GateElement autoRestowGate = new GateElement("Speedbrake autorestow", ElementCategory.Input, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_SPEED_BRAKE_RESTOW), new GateElement.GateStateQuery(callbacks.CanAutoRestow));
		input = new AnalogValueElement("Speedbrake input", ElementCategory.Input, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.A_SPEEDBRAKE));
		Deployment = new ScaledIndicator2(autoDeployGate, autoRestowGate, input);
		LeverControl leverControl = new LeverControl("Speedbrake", ElementCategory.Input, input, Deployment);
		// The detents map Down to 0, Armed to 1 and Up to byte.MaxValue (255), and only Armed is
		// flagged as pending.
		leverControl.RegisterUpdate(new LeverControl.LeverUpdate
		{
			driverName = "Down",
			value = 0
		});
		leverControl.RegisterUpdate(new LeverControl.LeverUpdate
		{
			driverName = "Armed",
			value = 1,
			isPending = true
		});
		leverControl.RegisterUpdate(new LeverControl.LeverUpdate
		{
			driverName = "Up",
			value = byte.MaxValue
		});
		// The checkbox starts from the ServoMayMoveLeverWhenDown hardware flag, its changes go to
		// the handler's OnCheckStateChanged, and it is shown among the lever control's options.
		CheckBox checkBox = new CheckBox();
		servoOption.ServoCheckBox = checkBox;
		servoOption.ServoCheckBox.Text = "Servo may move speedbrake lever while it is in the down position.";
		servoOption.ServoCheckBox.Checked = AircraftOptions.FeatureFlags.Hardware.ServoMayMoveLeverWhenDown;
		servoOption.ServoCheckBox.AutoSize = true;
		servoOption.ServoCheckBox.CheckStateChanged += (servoOption.OnCheckStateChanged);
		leverControl.AddOptionControl(servoOption.ServoCheckBox);
		new IndicatorLamp("Spoiler Armed", "SPEEDBRAKE ARMED", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_MIP_SPOILER_ARMED), ElementCategory.FlightControls, callbacks.Panel.ActiveMode.PowerBuses[1], new IndicatorLamp.IndicatorStateGetter(callbacks.GetDeployIndicatorState), IndicatorColor.GREEN).BindEntity(EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_MIP_SPOILER_ARMED_PTT), false);
		// The extended lamp's getter is created once and cached in the static ConditionalState, so
		// later lever instances reuse the same delegate on the shared Instance.
		new IndicatorLamp("Spoiler Extend", "SPEEDBRAKE EXTENDED", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_MIP_SPOILER_EXTEND), ElementCategory.FlightControls, callbacks.Panel.ActiveMode.PowerOutputs[5], IndicatorPredicates.ConditionalState ?? (IndicatorPredicates.ConditionalState = (IndicatorPredicates.Instance.GetIndicatorState)), IndicatorColor.YELLOW).BindEntity(EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_MIP_SPOILER_EXTEND_PTT), false);
		new IndicatorLamp("Speed brake do not arm", "SPEEDBRAKE DO NOT ARM", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_MIP_SPEEDBRAKE_DO_NOT_ARM), ElementCategory.FlightControls, callbacks.Panel.ActiveMode.PowerBuses[1], new IndicatorLamp.IndicatorStateGetter(callbacks.GetRestowIndicatorState)).BindEntity(EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_MIP_SPEEDBRAKE_DO_NOT_ARM_PTT), false);
		// This element is kept in a public field, unlike the lamps above.
		DoNotArmLight = new NetworkElement("Speedbrake do not arm", null, new CyvoTor.ATA(new short[]
		{
			27
		}), "Speedbrake do not arm light", "Speedbrake", "Do not arm", Array.Empty<FaultAction>());
		// With GearAuralEnabled set, auto speedbrake power comes through a new P6-2 B9 circuit
		// breaker fed from PowerBuses[1]; otherwise it is that bus directly.
		autoSpeedbrakePower = (StartupHook.FeatureFlags.GearAuralEnabled ? CircuitBreaker.Create("Auto Speed Brake", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.CB_P6_2_B9_AUTO_SPEED_BRAKE), 2.0, "P6-2 B9", callbacks.Panel.ActiveMode.PowerBuses[1], false, EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.B_CB_P6_2_B9_AUTO_SPEED_BRAKE), null, true) : callbacks.Panel.ActiveMode.PowerBuses[1]);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void SetLeverPosition(float v)
	{
		// Stores the value as given, with no clamping or range check.
		leverPosition = v;
	}

	public GaugeElement Deployment;

	private AnalogValueElement input;

	private bool armed;

	private bool doNotArm;

	private bool deployed;

	private float leverPosition;

	private Aircraft aircraft;

	internal ObdeTro.SpeedbrakeController controller;

	private bool stateFlagA;

	private bool stateFlagB;

	private DateTime deployTime;

	private DateTime armTime;

	public NetworkElement DoNotArmLight;

	private const int IndicatorFlashSeconds = 5;

	private Element autoSpeedbrakePower;

	private sealed partial class LeverCallbacks
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LeverCallbacks()
		{
		}

		public SpeedbrakeLever Owner;

		public Aircraft Panel;
	}

	private sealed partial class ServoOptionHandler
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ServoOptionHandler()
		{
		}

		public CheckBox ServoCheckBox;
	}

	[Serializable]
	private sealed partial class IndicatorPredicates
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public IndicatorPredicates()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal bool IsTrue(bool v)
		{
			return v;
		}

		/// <summary>
		/// The comparison is strict: 10.0 gives false and 10.5 gives true.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal bool IsAboveTen(double v)
		{
			return v > 10.0;
		}

		/// <summary>
		/// Null until the first SpeedbrakeLever constructor fills it.
		/// </summary>
		public static IndicatorLamp.IndicatorStateGetter ConditionalState;

		public static readonly IndicatorPredicates Instance = new IndicatorPredicates();

		public static Func<bool, bool> BoolPredicate;

		public static Func<double, bool> DoublePredicate;
	}
}
