/*
 * Builds the cockpit's remote-facing controls in one private constructor for a WCF service class.
 * These are analog outputs, indicator lights, multi-state switches, encoders, buttons, numeric
 * value knobs and remote thrust handles. Each control is tied to a GlobalEntityEnum entry, usually
 * fetched through EntityLookup, and most are also given to a registration helper with a
 * RemoteControlEnum key. The class keeps callback and lookup collections keyed by those enums,
 * plus a static slot for one instance, which matches the ServiceBehavior setting that sends every
 * WCF call to a single object. The constructor reads AircraftBridge.Instance, so the aircraft
 * bridge must exist before this service is created.
 */
using Aircraft_Systems;
using ObdeTro;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ServiceModel;

namespace Aircraft_Systems
{
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, AddressFilterMode = AddressFilterMode.Any)]
	internal partial class RemoteControlService : IRemoteControl
	{
		/// <summary>
		/// Static slot for the one service object; since the constructor is private, only code
		/// inside this class can create the value stored here.
		/// </summary>
		private static RemoteControlService instance;

		/// <summary>
		/// A/T arm switch, the only switch field with internal access, so other code in the
		/// assembly can reach it directly; it is also registered under S_MCP_AT like the other
		/// switches.
		/// </summary>
		internal MultiStateSwitch atArmSwitch;

		/// <summary>
		/// Heading-plus-bank switch, built with a change callback and with no entity or
		/// RemoteControlEnum key, so its changes reach this class through OnHeadingBankChanged
		/// rather than through RegisterSwitch.
		/// </summary>
		private MultiStateSwitch headingBankSwitch;

		/// <summary>
		/// Bank limit selector, kept in a field as well as registered; see its construction for how
		/// a state index maps to a label.
		/// </summary>
		private MultiStateSwitch bankLimitSwitch;

		/// <summary>
		/// Heading select push switch, held in a field in addition to being registered under
		/// S_MCP_HDG_SEL.
		/// </summary>
		private MultiStateSwitch headingSelSwitch;

		/// <summary>
		/// Starts false; the constructor never sets it.
		/// </summary>
		private bool isActive;

		/// <summary>
		/// All four collections are created by their field initializers, which run before the
		/// constructor body, so the Register calls below never meet a null collection.
		/// </summary>
		private List<IRemotecontrolCallback> callbacks = new List<IRemotecontrolCallback>();

		/// <summary>
		/// Switch objects keyed by remote key. The constructor passes S_TQ_TOGA for two switches
		/// and S_TQ_AT_DISENGAGE for two more, so one key can stand for a pair of physical
		/// switches.
		/// </summary>
		private Dictionary<RemoteControlEnum, MultiStateSwitch> switches = new Dictionary<RemoteControlEnum, MultiStateSwitch>();

		/// <summary>
		/// Holds an int per RemoteControlEnum key.
		/// </summary>
		private Dictionary<RemoteControlEnum, int> remoteValues = new Dictionary<RemoteControlEnum, int>();

		/// <summary>
		/// Holds an int per GlobalEntityEnum key, the same value type as remoteValues but keyed on
		/// the entity side.
		/// </summary>
		private Dictionary<GlobalEntityEnum, int> entityValues = new Dictionary<GlobalEntityEnum, int>();

		/// <summary>
		/// Creates every control in sequence. Objects made with a bare new and not stored have an
		/// effect only through what their own constructors do. The constructor throws if
		/// AircraftBridge.Instance, or its Throttle, Warnings or FlightControls member, is null. It
		/// also throws if CutoffSwitches has fewer than two entries or Yokes has none.
		/// </summary>
		private RemoteControlService()
		{
			// Local bindings object for the trim motor. It outlives the constructor because a
			// delegate to its instance method ReadTrimMotorValue is handed to the readout below,
			// and such a delegate keeps its target reachable.
			TrimMotorBindings trimMotor = new TrimMotorBindings();
			// Left and right throttle servo power outputs; neither result is stored, so each acts
			// only through its constructor's use of the name, group and the two enum keys.
			new AnalogControl("Throttle Servo Power left", ControlGroups.Main, GlobalEntityEnum.B_THROTTLE_SERVO_POWER_LEFT, RemoteControlEnum.G_TQ_ATLeftPower);
			new AnalogControl("Throttle Servo Power right", ControlGroups.Main, GlobalEntityEnum.B_THROTTLE_SERVO_POWER_RIGHT, RemoteControlEnum.G_TQ_ATRightPower);
			// The up and down controls are stored on trimMotor before the NumericDataItem that
			// reads through trimMotor is created, so both are set before that getter exists. These
			// assignments compile only because AnalogControl is assignable to Annunciator.
			trimMotor.TrimUpControl = new AnalogControl("Trim motor up", ControlGroups.Main, GlobalEntityEnum.B_TRIM_MOTOR_UP, RemoteControlEnum.G_TQ_TRIMUP);
			trimMotor.TrimDownControl = new AnalogControl("Trim motor down", ControlGroups.Main, GlobalEntityEnum.B_TRIM_MOTOR_DOWN, RemoteControlEnum.G_TQ_TRIMDOWN);
			// Numeric readout whose value is pulled on demand through the ValueGetter delegate
			// bound to trimMotor; the trailing 0.0 is passed as a double.
			new NumericDataItem("Trim motor value", EntityLookup.Get(GlobalEntityEnum.N_TRIM_MOTOR_VALUE), ControlGroups.Main, new NumericDataItem.ValueGetter(trimMotor.ReadTrimMotorValue), 0.0);
			// Four autopilot pitch and roll CMD and CWS outputs, built the same way as the
			// throttle servo ones.
			new AnalogControl("Autopilot pitch CMD", ControlGroups.Main, GlobalEntityEnum.B_PITCH_CMD, RemoteControlEnum.G_MCP_PITCH_CMD);
			new AnalogControl("Autopilot pitch CWS", ControlGroups.Main, GlobalEntityEnum.B_PITCH_CWS, RemoteControlEnum.G_MCP_PITCH_CWS);
			new AnalogControl("Autopilot roll CMD", ControlGroups.Main, GlobalEntityEnum.B_ROLL_CMD, RemoteControlEnum.G_MCP_ROLL_CMD);
			new AnalogControl("Autopilot roll CWS", ControlGroups.Main, GlobalEntityEnum.B_ROLL_CWS, RemoteControlEnum.G_MCP_ROLL_CWS);
			// Seventeen MCP indicator panels follow. Argument order differs from AnalogControl:
			// the RemoteControlEnum key comes before the GlobalEntityEnum key, and the group comes
			// last. Key spellings do not always match across the two enums, e.g. I_MCP_CMDA with
			// I_MCP_CMD_A and I_MCP_LEVEL_CHANGE with I_MCP_LVLCHANGE.
			new IndicatorPanel("MCP A/T", RemoteControlEnum.I_MCP_AT, GlobalEntityEnum.I_MCP_AT, ControlGroups.Main);
			new IndicatorPanel("MCP Alt hold", RemoteControlEnum.I_MCP_ALT_HOLD, GlobalEntityEnum.I_MCP_ALT_HOLD, ControlGroups.Main);
			new IndicatorPanel("MCP APP", RemoteControlEnum.I_MCP_APP, GlobalEntityEnum.I_MCP_APP, ControlGroups.Main);
			new IndicatorPanel("MCP CMD A", RemoteControlEnum.I_MCP_CMDA, GlobalEntityEnum.I_MCP_CMD_A, ControlGroups.Main);
			new IndicatorPanel("MCP CMD B", RemoteControlEnum.I_MCP_CMDB, GlobalEntityEnum.I_MCP_CMD_B, ControlGroups.Main);
			new IndicatorPanel("MCP CWS A", RemoteControlEnum.I_MCP_CWSA, GlobalEntityEnum.I_MCP_CWS_A, ControlGroups.Main);
			new IndicatorPanel("MCP CWS B", RemoteControlEnum.I_MCP_CWSB, GlobalEntityEnum.I_MCP_CWS_B, ControlGroups.Main);
			new IndicatorPanel("MCP HDG SEL", RemoteControlEnum.I_MCP_HDG_SEL, GlobalEntityEnum.I_MCP_HDG_SEL, ControlGroups.Main);
			new IndicatorPanel("MCP LNAV", RemoteControlEnum.I_MCP_LNAV, GlobalEntityEnum.I_MCP_LNAV, ControlGroups.Main);
			new IndicatorPanel("MCP Level Change", RemoteControlEnum.I_MCP_LEVEL_CHANGE, GlobalEntityEnum.I_MCP_LVLCHANGE, ControlGroups.Main);
			new IndicatorPanel("MCP N1", RemoteControlEnum.I_MCP_N1, GlobalEntityEnum.I_MCP_N1, ControlGroups.Main);
			new IndicatorPanel("MCP Speed", RemoteControlEnum.I_MCP_SPEED, GlobalEntityEnum.I_MCP_SPEED, ControlGroups.Main);
			new IndicatorPanel("MCP VOR/LOC", RemoteControlEnum.I_MCP_VORLOC, GlobalEntityEnum.I_MCP_VORLOC, ControlGroups.Main);
			new IndicatorPanel("MCP VNAV", RemoteControlEnum.I_MCP_VNAV, GlobalEntityEnum.I_MCP_VNAV, ControlGroups.Main);
			new IndicatorPanel("MCP V/S", RemoteControlEnum.I_MCP_VS, GlobalEntityEnum.I_MCP_VS, ControlGroups.Main);
			new IndicatorPanel("MCP FCC A Master", RemoteControlEnum.I_MCP_FCCA, GlobalEntityEnum.I_MCP_FCCA, ControlGroups.Main);
			new IndicatorPanel("MCP FCC B Master", RemoteControlEnum.I_MCP_FCCB, GlobalEntityEnum.I_MCP_FCCB, ControlGroups.Main);
			// Uses the callback overload: no entity is looked up and the switch is not registered,
			// so state changes go only to OnHeadingBankChanged. Index 0 is "Off", index 1 is
			// "Pushed".
			headingBankSwitch = new MultiStateSwitch("MCP Heading + Bank sel", ControlGroups.Main, new MultiStateSwitch.ChangeCallback(OnHeadingBankChanged), new[] { "Off", "Pushed" });
			// Typical registered push switch: the entity comes from EntityLookup, the two states
			// are "Off" and "Pushed", and the switch is then handed to RegisterSwitch with its
			// remote key. Remote and entity names differ in places, e.g. S_MCP_LVLCHANGE with
			// S_MCP_LEVEL_CHANGE and S_MCP_SI with S_MCP_SPEED_INT.
			RegisterSwitch(new MultiStateSwitch("MCP N1", EntityLookup.Get(GlobalEntityEnum.S_MCP_N1), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_N1);
			RegisterSwitch(new MultiStateSwitch("MCP Speed hold", EntityLookup.Get(GlobalEntityEnum.S_MCP_SPEED), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_SPEED);
			RegisterSwitch(new MultiStateSwitch("MCP Level change", EntityLookup.Get(GlobalEntityEnum.S_MCP_LEVEL_CHANGE), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_LVLCHANGE);
			RegisterSwitch(new MultiStateSwitch("MCP VNAV", EntityLookup.Get(GlobalEntityEnum.S_MCP_VNAV), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_VNAV);
			RegisterSwitch(new MultiStateSwitch("MCP LNAV", EntityLookup.Get(GlobalEntityEnum.S_MCP_LNAV), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_LNAV);
			// The assignment inside the argument list runs before RegisterSwitch is called, so
			// headingSelSwitch is already set when registration happens.
			RegisterSwitch(headingSelSwitch = new MultiStateSwitch("MCP Heading sel", EntityLookup.Get(GlobalEntityEnum.S_MCP_HDG_SEL), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_HDG_SEL);
			RegisterSwitch(new MultiStateSwitch("MCP VOR/LOC", EntityLookup.Get(GlobalEntityEnum.S_MCP_VORLOC), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_VORLOC);
			RegisterSwitch(new MultiStateSwitch("MCP APP", EntityLookup.Get(GlobalEntityEnum.S_MCP_APP), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_APP);
			RegisterSwitch(new MultiStateSwitch("MCP Alt hold", EntityLookup.Get(GlobalEntityEnum.S_MCP_ALT_HOLD), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_ALTHOLD);
			RegisterSwitch(new MultiStateSwitch("MCP V/S", EntityLookup.Get(GlobalEntityEnum.S_MCP_VS), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_VS);
			RegisterSwitch(new MultiStateSwitch("MCP CMD A", EntityLookup.Get(GlobalEntityEnum.S_MCP_CMD_A), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_CMDA);
			RegisterSwitch(new MultiStateSwitch("MCP CMD B", EntityLookup.Get(GlobalEntityEnum.S_MCP_CMD_B), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_CMDB);
			RegisterSwitch(new MultiStateSwitch("MCP CWS A", EntityLookup.Get(GlobalEntityEnum.S_MCP_CWS_A), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_CWSA);
			RegisterSwitch(new MultiStateSwitch("MCP CWS B", EntityLookup.Get(GlobalEntityEnum.S_MCP_CWS_B), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_CWSB);
			RegisterSwitch(new MultiStateSwitch("MCP C/O", EntityLookup.Get(GlobalEntityEnum.S_MCP_CO), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_CO);
			RegisterSwitch(new MultiStateSwitch("MCP Speed Int", EntityLookup.Get(GlobalEntityEnum.S_MCP_SPEED_INT), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_SI);
			RegisterSwitch(new MultiStateSwitch("MCP Alt Int", EntityLookup.Get(GlobalEntityEnum.S_MCP_ALT_INT), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_AI);
			// Labels are not in numeric order: index 0 is "25", 1 is "30", 2 is "10", 3 is "15"
			// and 4 is "20". Code that turns a state index into a degree figure must look it up in
			// this array rather than assume ascending values.
			RegisterSwitch(bankLimitSwitch = new MultiStateSwitch("MCP Bank limit", EntityLookup.Get(GlobalEntityEnum.S_MCP_BANK_LIMIT), ControlGroups.Main, new[] { "25", "30", "10", "15", "20" }), RemoteControlEnum.S_MCP_BANK_LIMIT);
			RegisterSwitch(new MultiStateSwitch("MCP Captain F/D", EntityLookup.Get(GlobalEntityEnum.S_MCP_FD1), ControlGroups.Main, new[] { "Off", "On" }), RemoteControlEnum.S_MCP_FD1);
			RegisterSwitch(new MultiStateSwitch("MCP F/O F/D", EntityLookup.Get(GlobalEntityEnum.S_MCP_FD2), ControlGroups.Main, new[] { "Off", "On" }), RemoteControlEnum.S_MCP_FD2);
			// Same assignment-in-argument pattern as headingSelSwitch, filling the one switch
			// field with internal access.
			RegisterSwitch(atArmSwitch = new MultiStateSwitch("MCP AT Arm", EntityLookup.Get(GlobalEntityEnum.S_MCP_AT), ControlGroups.Main, new[] { "Off", "Arm" }), RemoteControlEnum.S_MCP_AT);
			RegisterSwitch(new MultiStateSwitch("MCP AP Disengage", EntityLookup.Get(GlobalEntityEnum.S_MCP_AP_DISENGAGE), ControlGroups.Main, new[] { "Normal", "Disengage" }), RemoteControlEnum.S_MCP_AP_DISENGAGE);
			RegisterSwitch(new MultiStateSwitch("EFIS 1 WXR", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS1_WXR), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_WXR);
			RegisterSwitch(new MultiStateSwitch("EFIS 1 STA", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS1_STA), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_STA);
			RegisterSwitch(new MultiStateSwitch("EFIS 1 WPT", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS1_WPT), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_WPT);
			RegisterSwitch(new MultiStateSwitch("EFIS 1 ARPT", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS1_ARPT), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_ARPT);
			RegisterSwitch(new MultiStateSwitch("EFIS 1 DATA", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS1_DATA), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_DATA);
			RegisterSwitch(new MultiStateSwitch("EFIS 1 POS", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS1_POS), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_POS);
			RegisterSwitch(new MultiStateSwitch("EFIS 1 TERR", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS1_TERR), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_TERR);
			RegisterSwitch(new MultiStateSwitch("EFIS 1 TFC", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS1_TFC), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_TFC);
			RegisterSwitch(new MultiStateSwitch("EFIS 1 CTR", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS1_CTR), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_CTR);
			RegisterSwitch(new MultiStateSwitch("EFIS 1 FPV", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS1_FPV), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_FPV);
			RegisterSwitch(new MultiStateSwitch("EFIS 1 MTRS", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS1_MTRS), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_METERS);
			RegisterSwitch(new MultiStateSwitch("EFIS 1 MINS Reset", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS1_MINIMUMS_RESET), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_MINSRESET);
			RegisterSwitch(new MultiStateSwitch("EFIS 1 Baro STD", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS1_BARO_STD), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_BAROSTD);
			// This overload takes an int before the labels, 2 here with four labels.
			// RegisterSwitch gets a third argument, true, which among all the switch rows only the
			// two Mode and two Range rows pass.
			RegisterSwitch(new MultiStateSwitch("EFIS 1 Mode", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS1_MODE), ControlGroups.Main, 0x2, new[] { "APP", "VOR", "MAP", "PLN" }), RemoteControlEnum.S_EFIS1_MODE, true);
			// Selector rows pass 1 with three labels: index 0 "OFF", 1 "VOR 1", 2 "ADF 1". They
			// use the two-argument RegisterSwitch.
			RegisterSwitch(new MultiStateSwitch("EFIS 1 Selector 1", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS1_SEL1), ControlGroups.Main, 0x1, new[] { "OFF", "VOR 1", "ADF 1" }), RemoteControlEnum.S_EFIS1_SEL1);
			RegisterSwitch(new MultiStateSwitch("EFIS 1 Selector 2", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS1_SEL2), ControlGroups.Main, 0x1, new[] { "OFF", "VOR 2", "ADF 2" }), RemoteControlEnum.S_EFIS1_SEL2);
			// Eight range labels at indices 0 to 7, from "5" to "640", each double the one before.
			// The row passes 3 before the labels and the true flag to RegisterSwitch, like the
			// Mode row.
			RegisterSwitch(new MultiStateSwitch("EFIS 1 Range", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS1_RANGE), ControlGroups.Main, 0x3, new[] { "5", "10", "20", "40", "80", "160", "320", "640" }), RemoteControlEnum.S_EFIS1_RANGE, true);
			RegisterSwitch(new MultiStateSwitch("EFIS 1 Minimums mode", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS1_MINIMUMS_MODE), ControlGroups.Main, new[] { "Radio", "Baro" }), RemoteControlEnum.S_EFIS1_MINSMODE);
			RegisterSwitch(new MultiStateSwitch("EFIS 1 Baro mode", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS1_BARO_MODE), ControlGroups.Main, new[] { "Inch", "HPa" }), RemoteControlEnum.S_EFIS1_BAROMODE);
			// An EncoderIndicator is accepted by the same RegisterSwitch as the switches. It takes
			// an E_ entity and an S_ entity, a null, and a bool that is true for the minimums
			// encoders and false for the baro ones.
			RegisterSwitch(new EncoderIndicator("EFIS 1 minimums", EntityLookup.Get(GlobalEntityEnum.E_MCP_EFIS1_MINIMUMS), ControlGroups.Main, EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS1_MINIMUMS), null, true), RemoteControlEnum.E_EFIS1_MINIMUMS);
			RegisterSwitch(new EncoderIndicator("EFIS 1 baro", EntityLookup.Get(GlobalEntityEnum.E_MCP_EFIS1_BARO), ControlGroups.Main, EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS1_BARO), null, false), RemoteControlEnum.E_EFIS1_BARO);
			// The EFIS 2 block mirrors the EFIS 1 block row for row with EFIS2 entities and keys,
			// including the int arguments on the Mode, Selector and Range rows and the true flag
			// on Mode and Range.
			RegisterSwitch(new MultiStateSwitch("EFIS 2 WXR", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS2_WXR), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_WXR);
			RegisterSwitch(new MultiStateSwitch("EFIS 2 STA", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS2_STA), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_STA);
			RegisterSwitch(new MultiStateSwitch("EFIS 2 WPT", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS2_WPT), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_WPT);
			RegisterSwitch(new MultiStateSwitch("EFIS 2 ARPT", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS2_ARPT), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_ARPT);
			RegisterSwitch(new MultiStateSwitch("EFIS 2 DATA", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS2_DATA), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_DATA);
			RegisterSwitch(new MultiStateSwitch("EFIS 2 POS", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS2_POS), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_POS);
			RegisterSwitch(new MultiStateSwitch("EFIS 2 TERR", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS2_TERR), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_TERR);
			RegisterSwitch(new MultiStateSwitch("EFIS 2 TFC", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS2_TFC), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_TFC);
			RegisterSwitch(new MultiStateSwitch("EFIS 2 CTR", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS2_CTR), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_CTR);
			RegisterSwitch(new MultiStateSwitch("EFIS 2 FPV", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS2_FPV), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_FPV);
			RegisterSwitch(new MultiStateSwitch("EFIS 2 MTRS", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS2_MTRS), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_METERS);
			RegisterSwitch(new MultiStateSwitch("EFIS 2 MINS Reset", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS2_MINIMUMS_RESET), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_MINSRESET);
			RegisterSwitch(new MultiStateSwitch("EFIS 2 Baro STD", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS2_BARO_STD), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_BAROSTD);
			RegisterSwitch(new MultiStateSwitch("EFIS 2 Mode", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS2_MODE), ControlGroups.Main, 0x2, new[] { "APP", "VOR", "MAP", "PLN" }), RemoteControlEnum.S_EFIS2_MODE, true);
			RegisterSwitch(new MultiStateSwitch("EFIS 2 Selector 1", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS2_SEL1), ControlGroups.Main, 0x1, new[] { "OFF", "VOR 1", "ADF 1" }), RemoteControlEnum.S_EFIS2_SEL1);
			RegisterSwitch(new MultiStateSwitch("EFIS 2 Selector 2", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS2_SEL2), ControlGroups.Main, 0x1, new[] { "OFF", "VOR 2", "ADF 2" }), RemoteControlEnum.S_EFIS2_SEL2);
			RegisterSwitch(new MultiStateSwitch("EFIS 2 Range", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS2_RANGE), ControlGroups.Main, 0x3, new[] { "5", "10", "20", "40", "80", "160", "320", "640" }), RemoteControlEnum.S_EFIS2_RANGE, true);
			RegisterSwitch(new MultiStateSwitch("EFIS 2 Minimums mode", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS2_MINIMUMS_MODE), ControlGroups.Main, new[] { "Radio", "Baro" }), RemoteControlEnum.S_EFIS2_MINSMODE);
			RegisterSwitch(new MultiStateSwitch("EFIS 2 Baro mode", EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS2_BARO_MODE), ControlGroups.Main, new[] { "Inch", "HPa" }), RemoteControlEnum.S_EFIS2_BAROMODE);
			RegisterSwitch(new EncoderIndicator("EFIS 2 minimums", EntityLookup.Get(GlobalEntityEnum.E_MCP_EFIS2_MINIMUMS), ControlGroups.Main, EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS2_MINIMUMS), null, true), RemoteControlEnum.E_EFIS2_MINIMUMS);
			RegisterSwitch(new EncoderIndicator("EFIS 2 baro", EntityLookup.Get(GlobalEntityEnum.E_MCP_EFIS2_BARO), ControlGroups.Main, EntityLookup.Get(GlobalEntityEnum.S_MCP_EFIS2_BARO), null, false), RemoteControlEnum.E_EFIS2_BARO);
			// Both TOGA switches have their own entity but are registered under the single key
			// S_TQ_TOGA, so RegisterSwitch sees that key twice in a row.
			RegisterSwitch(new MultiStateSwitch("TOGA", EntityLookup.Get(GlobalEntityEnum.S_THROTTLE_TOGA), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_TQ_TOGA);
			RegisterSwitch(new MultiStateSwitch("TOGA 2nd switch", EntityLookup.Get(GlobalEntityEnum.S_THROTTLE_TOGA_2), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_TQ_TOGA);
			// Same pairing for A/T disengage: two entities, one key S_TQ_AT_DISENGAGE.
			RegisterSwitch(new MultiStateSwitch("AT Disengage", EntityLookup.Get(GlobalEntityEnum.S_THROTTLE_AT_DISENGAGE), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_TQ_AT_DISENGAGE);
			RegisterSwitch(new MultiStateSwitch("AT Disengage 2nd switch", EntityLookup.Get(GlobalEntityEnum.S_THROTTLE_AT_DISENGAGE_2), ControlGroups.Main, new[] { "Off", "Pushed" }), RemoteControlEnum.S_TQ_AT_DISENGAGE);
			// Stab trim switches use "Normal" at index 0 and the cutout or override state at index
			// 1. The override switch is the only control here placed in ControlGroups.Pedestal.
			RegisterSwitch(new MultiStateSwitch("Stab trim main elec", EntityLookup.Get(GlobalEntityEnum.S_THROTTLE_STAB_TRIM_ELEC), ControlGroups.Main, new[] { "Normal", "Cutout" }), RemoteControlEnum.S_TQ_STAB_CUTOUT_MAIN);
			RegisterSwitch(new MultiStateSwitch("Stab trim main auto pilot", EntityLookup.Get(GlobalEntityEnum.S_THROTTLE_STAB_TRIM_AP), ControlGroups.Main, new[] { "Normal", "Cutout" }), RemoteControlEnum.S_TQ_STAB_CUTOUT_AUTOPILOT);
			RegisterSwitch(new MultiStateSwitch("Stab trim override", EntityLookup.Get(GlobalEntityEnum.S_PEDESTAL_STAB_TRIM_OVERRIDE), ControlGroups.Pedestal, new[] { "Normal", "Override" }), RemoteControlEnum.S_PEDESTAL_STAB_TRIM_OVERRIDE);
			// Buttons are not created here but taken from objects reached through
			// AircraftBridge.Instance: throttle cutoff switches at indices 0 and 1, so
			// CutoffSwitches needs at least two entries.
			RegisterButton(AircraftBridge.Instance.Throttle.CutoffSwitches[0x0], RemoteControlEnum.S_TQ_CUTOFF1);
			RegisterButton(AircraftBridge.Instance.Throttle.CutoffSwitches[0x1], RemoteControlEnum.S_TQ_CUTOFF2);
			// Gear horn cutout switch, reached through the warnings object.
			RegisterButton(AircraftBridge.Instance.Warnings.GearHorn.CutoutSwitch, RemoteControlEnum.S_TQ_HORNCUTOUT);
			// Only the first yoke's AP disconnect switch is registered, so Yokes must have at
			// least one entry.
			RegisterButton(AircraftBridge.Instance.FlightControls.Yokes[0x0].ApDisconnectSwitch, RemoteControlEnum.S_YOKE_AP_DISCONNECT);
			// Each RegisterValue call passes a name, four ints, a bool, three GlobalEntityEnum
			// entries whose names begin V_, N_ and E_, and a remote key. For altitude the four
			// ints are 10000, 0, 50000 and 100 in decimal.
			RegisterValue("MCP ALT VAL", 0x2710, 0x0, 0xc350, 0x64, false, GlobalEntityEnum.V_MCP_ALT, GlobalEntityEnum.N_MCP_ALT, GlobalEntityEnum.E_MCP_ALT, RemoteControlEnum.V_MCP_ALT);
			// Heading and both course rows pass 0, 0, 359 and 1, and are the only value rows with
			// the bool set to true. The course 1 remote key is spelled V_MSP_CRS1 while course 2
			// uses V_MCP_CRS2.
			RegisterValue("MCP HEADING VAL", 0x0, 0x0, 0x167, 0x1, true, GlobalEntityEnum.V_MCP_HEADING, GlobalEntityEnum.N_MCP_HEADING, GlobalEntityEnum.E_MCP_HEADING, RemoteControlEnum.V_MCP_HEADING);
			RegisterValue("MCP COURSE 1 VAL", 0x0, 0x0, 0x167, 0x1, true, GlobalEntityEnum.V_MCP_COURSE1, GlobalEntityEnum.N_MCP_COURSE1, GlobalEntityEnum.E_MCP_COURSE1, RemoteControlEnum.V_MSP_CRS1);
			RegisterValue("MCP COURSE 2 VAL", 0x0, 0x0, 0x167, 0x1, true, GlobalEntityEnum.V_MCP_COURSE2, GlobalEntityEnum.N_MCP_COURSE2, GlobalEntityEnum.E_MCP_COURSE2, RemoteControlEnum.V_MCP_CRS2);
			// Speed passes 100, 10, 400 and 1 in decimal.
			RegisterValue("MCP SPEED VAL", 0x64, 0xa, 0x190, 0x1, false, GlobalEntityEnum.V_MCP_SPEED, GlobalEntityEnum.N_MCP_SPEED, GlobalEntityEnum.E_MCP_SPEED, RemoteControlEnum.V_MCP_SPEED);
			// V/S passes 0, -4000, 4000 and 100. It is the only value row with a negative literal,
			// written in decimal where the others are hex.
			RegisterValue("MCP V/S VAL", 0x0, -4000, 0xfa0, 0x64, false, GlobalEntityEnum.V_MCP_VS, GlobalEntityEnum.N_MCP_VS, GlobalEntityEnum.E_MCP_VS, RemoteControlEnum.V_MCP_VS);
			// Left and right remote thrust handles, each tying an N_THROTTLE remote key to an
			// N_REMOTE_THROTTLE entity in the Main group.
			RegisterThrottle("Remote thrust handle left", RemoteControlEnum.N_THROTTLE_LEFT, GlobalEntityEnum.N_REMOTE_THROTTLE_LEFT, ControlGroups.Main);
			RegisterThrottle("Remote thrust handle right", RemoteControlEnum.N_THROTTLE_RIGHT, GlobalEntityEnum.N_REMOTE_THROTTLE_RIGHT, ControlGroups.Main);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void guard()
		{
		}

		private sealed partial class TrimMotorBindings
		{
			/// <summary>
			/// Set once in the service constructor to the trim-up AnalogControl, before the trim
			/// value readout is built.
			/// </summary>
			public Annunciator TrimUpControl;

			/// <summary>
			/// Set to the trim-down AnalogControl right after TrimUpControl, also before the
			/// readout delegate is created.
			/// </summary>
			public Annunciator TrimDownControl;
		}
	}
}
