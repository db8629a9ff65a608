/*
 * Builds, in one constructor, every simulator element that the remote-control service exposes:
 * gate controls for throttle servo power, the trim motor and autopilot CMD/CWS, MCP lamp
 * indicators, push and rotary switches for the MCP, both EFIS panels and the throttle quadrant,
 * two encoders per EFIS, six numeric MCP values and two analog thrust handles. Most elements are
 * handed to AddSwitch, RegisterButton, AddValue or AddAnalogInput together with a
 * RemoteControlEnum key. The remaining elements are only constructed, except the trim pair and the
 * heading-bank switch, which are kept. Four switches are also stored in fields so other members
 * can reach them directly. Because the WCF behaviour makes one object serve all clients, the
 * callback list, the subscription flag and the three dictionaries are state common to every
 * caller. The constructor reads Aircraft.Instance, so the aircraft model must exist before this
 * service is created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using ObdeTro;
using System.Runtime.CompilerServices;
using System.ServiceModel;

namespace Simulator
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, AddressFilterMode = AddressFilterMode.Any)]
    partial class RemoteControlService : IRemoteControl
    {
        /// <summary>
        /// Static, so one reference exists per application domain however many service objects are
        /// built. The constructor below has no access modifier and is therefore private, so any
        /// instance must be created from inside this class. AddressFilterMode.Any on the class
        /// makes the endpoint accept messages whatever their To address.
        /// </summary>
        static RemoteControlService instance;

        /// <summary>
        /// Internal rather than private, so other types in the assembly can reach the A/T arm
        /// switch directly. It is assigned inside the AddSwitch argument, so the same object is
        /// both registered and kept here.
        /// </summary>
        internal MultiStateSwitch AtArmSwitch;
        /// <summary>
        /// This is the one switch built with a state-changed handler and left out of AddSwitch. It
        /// gets neither an entity id nor a RemoteControlEnum key, so this field is the reference
        /// the class keeps to it.
        /// </summary>
        MultiStateSwitch headingBankSwitch;
        /// <summary>
        /// The bank limit switch and the heading select switch below are each registered through
        /// AddSwitch and kept here. Both are assigned inside the call argument.
        /// </summary>
        MultiStateSwitch bankLimitSwitch;
        MultiStateSwitch headingSelectSwitch;
        private bool isSubscribed;
        /// <summary>
        /// InstanceContextMode.Single means this single object serves every client, so this list
        /// and the dictionaries below are shared by all callers. ConcurrencyMode is not set, and
        /// its WCF default of Single dispatches one call at a time into the object.
        /// </summary>
        private List<IRemotecontrolCallback> callbacks = new List<IRemotecontrolCallback>();
        /// <summary>
        /// Three maps: switches and integer values keyed by RemoteControlEnum, and integer values
        /// keyed by GlobalEntityEnum. All three start empty.
        /// </summary>
        private Dictionary<RemoteControlEnum, MultiStateSwitch> switches = new Dictionary<RemoteControlEnum, MultiStateSwitch>();
        private Dictionary<RemoteControlEnum, int> remoteValues = new Dictionary<RemoteControlEnum, int>();
        private Dictionary<GlobalEntityEnum, int> entityValues = new Dictionary<GlobalEntityEnum, int>();

        /// <summary>
        /// Builds every element in a fixed order. Many results of bare new expressions are
        /// discarded, so whatever those objects accomplish happens inside their own constructors.
        /// If any construction or lookup throws, the service object is not created.
        /// </summary>
        RemoteControlService()
        {
            // Each RemoteControl pairs a display name and category with a GlobalEntityEnum and a
            // RemoteControlEnum. The object is not stored, so this class holds no handle to it.
            new RemoteControl("Throttle Servo Power left", ElementCategory.Remote, GlobalEntityEnum.B_THROTTLE_SERVO_POWER_LEFT, RemoteControlEnum.G_TQ_ATLeftPower); 
            new RemoteControl("Throttle Servo Power right", ElementCategory.Remote, GlobalEntityEnum.B_THROTTLE_SERVO_POWER_RIGHT, RemoteControlEnum.G_TQ_ATRightPower);

            {
                // The inner braces limit trimBindings to this block. The object stays reachable
                // afterwards because the delegate created below captures it.
                TrimMotorBindings trimBindings = new TrimMotorBindings();
                // RemoteControl is assignable to GateElement, so these two gates are built and
                // stored in the bindings in one step.
                trimBindings.TrimMotorUp = new RemoteControl("Trim motor up", ElementCategory.Remote, GlobalEntityEnum.B_TRIM_MOTOR_UP, RemoteControlEnum.G_TQ_TRIMUP);
                trimBindings.TrimMotorDown = new RemoteControl("Trim motor down", ElementCategory.Remote, GlobalEntityEnum.B_TRIM_MOTOR_DOWN, RemoteControlEnum.G_TQ_TRIMDOWN);
                // The BaseFactorGetter delegate is bound to this trimBindings instance, so the
                // numerical field obtains its value from ReadTrimValue on the same object. Both
                // gates are assigned before the field is created, so they are already in place
                // when the getter first runs.
                new NumericalField("Trim motor value", EntityResolver.ToEntityId(GlobalEntityEnum.N_TRIM_MOTOR_VALUE), ElementCategory.Remote, new NumericalField.BaseFactorGetter(trimBindings.ReadTrimValue), 0);
            }

            new RemoteControl("Autopilot pitch CMD", ElementCategory.Remote, GlobalEntityEnum.B_PITCH_CMD, RemoteControlEnum.G_MCP_PITCH_CMD);
            new RemoteControl("Autopilot pitch CWS", ElementCategory.Remote, GlobalEntityEnum.B_PITCH_CWS, RemoteControlEnum.G_MCP_PITCH_CWS);
            new RemoteControl("Autopilot roll CMD", ElementCategory.Remote, GlobalEntityEnum.B_ROLL_CMD, RemoteControlEnum.G_MCP_ROLL_CMD);
            new RemoteControl("Autopilot roll CWS", ElementCategory.Remote, GlobalEntityEnum.B_ROLL_CWS, RemoteControlEnum.G_MCP_ROLL_CWS);

            // RemoteIndicator takes its arguments in a different order from RemoteControl: the
            // RemoteControlEnum comes first, then the GlobalEntityEnum, with the category last.
            // The two enum types differ, so a swapped pair fails to compile. The names do not
            // always match textually, for example I_MCP_CMDA against I_MCP_CMD_A and
            // I_MCP_LEVEL_CHANGE against I_MCP_LVLCHANGE.
            new RemoteIndicator("MCP A/T", RemoteControlEnum.I_MCP_AT, GlobalEntityEnum.I_MCP_AT, ElementCategory.Remote);
            new RemoteIndicator("MCP Alt hold", RemoteControlEnum.I_MCP_ALT_HOLD, GlobalEntityEnum.I_MCP_ALT_HOLD, ElementCategory.Remote);
            new RemoteIndicator("MCP APP", RemoteControlEnum.I_MCP_APP, GlobalEntityEnum.I_MCP_APP, ElementCategory.Remote);
            new RemoteIndicator("MCP CMD A", RemoteControlEnum.I_MCP_CMDA, GlobalEntityEnum.I_MCP_CMD_A, ElementCategory.Remote);
            new RemoteIndicator("MCP CMD B", RemoteControlEnum.I_MCP_CMDB, GlobalEntityEnum.I_MCP_CMD_B, ElementCategory.Remote);
            new RemoteIndicator("MCP CWS A", RemoteControlEnum.I_MCP_CWSA, GlobalEntityEnum.I_MCP_CWS_A, ElementCategory.Remote);
            new RemoteIndicator("MCP CWS B", RemoteControlEnum.I_MCP_CWSB, GlobalEntityEnum.I_MCP_CWS_B, ElementCategory.Remote);
            new RemoteIndicator("MCP HDG SEL", RemoteControlEnum.I_MCP_HDG_SEL, GlobalEntityEnum.I_MCP_HDG_SEL, ElementCategory.Remote);
            new RemoteIndicator("MCP LNAV", RemoteControlEnum.I_MCP_LNAV, GlobalEntityEnum.I_MCP_LNAV, ElementCategory.Remote);
            new RemoteIndicator("MCP Level Change", RemoteControlEnum.I_MCP_LEVEL_CHANGE, GlobalEntityEnum.I_MCP_LVLCHANGE, ElementCategory.Remote);
            new RemoteIndicator("MCP N1", RemoteControlEnum.I_MCP_N1, GlobalEntityEnum.I_MCP_N1, ElementCategory.Remote);
            new RemoteIndicator("MCP Speed", RemoteControlEnum.I_MCP_SPEED, GlobalEntityEnum.I_MCP_SPEED, ElementCategory.Remote);
            new RemoteIndicator("MCP VOR/LOC", RemoteControlEnum.I_MCP_VORLOC, GlobalEntityEnum.I_MCP_VORLOC, ElementCategory.Remote);
            new RemoteIndicator("MCP VNAV", RemoteControlEnum.I_MCP_VNAV, GlobalEntityEnum.I_MCP_VNAV, ElementCategory.Remote);
            new RemoteIndicator("MCP V/S", RemoteControlEnum.I_MCP_VS, GlobalEntityEnum.I_MCP_VS, ElementCategory.Remote);
            new RemoteIndicator("MCP FCC A Master", RemoteControlEnum.I_MCP_FCCA, GlobalEntityEnum.I_MCP_FCCA, ElementCategory.Remote);
            new RemoteIndicator("MCP FCC B Master", RemoteControlEnum.I_MCP_FCCB, GlobalEntityEnum.I_MCP_FCCB, ElementCategory.Remote);

            {
                // Uses the overload that takes a StateChangedHandler instead of an entity id, so
                // its state changes go to OnHeadingBankSelChanged. State names are indexed in the
                // order listed, so 0 is Off and 1 is Pushed.
                headingBankSwitch = new MultiStateSwitch("MCP Heading + Bank sel", ElementCategory.Remote, new MultiStateSwitch.StateChangedHandler(OnHeadingBankSelChanged), new string[] { "Off", "Pushed" });
                // Each AddSwitch call pairs a switch with a RemoteControlEnum key. The switch's
                // entity id comes from EntityResolver.ToEntityId on the matching GlobalEntityEnum.
                // For these push buttons, index 0 is Off and index 1 is Pushed.
                AddSwitch(new MultiStateSwitch("MCP N1", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_N1), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_N1);
                AddSwitch(new MultiStateSwitch("MCP Speed hold", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_SPEED), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_SPEED);
                AddSwitch(new MultiStateSwitch("MCP Level change", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_LEVEL_CHANGE), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_LVLCHANGE);
                AddSwitch(new MultiStateSwitch("MCP VNAV", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_VNAV), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_VNAV);
                AddSwitch(new MultiStateSwitch("MCP LNAV", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_LNAV), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_LNAV);
                // The assignment inside the argument stores the heading select switch in its field
                // and registers it in the same expression. This is a different object from the
                // heading-bank switch above.
                AddSwitch(headingSelectSwitch = new MultiStateSwitch("MCP Heading sel", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_HDG_SEL), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_HDG_SEL);
                AddSwitch(new MultiStateSwitch("MCP VOR/LOC", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_VORLOC), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_VORLOC);
                AddSwitch(new MultiStateSwitch("MCP APP", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_APP), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_APP);
                AddSwitch(new MultiStateSwitch("MCP Alt hold", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_ALT_HOLD), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_ALTHOLD);
                AddSwitch(new MultiStateSwitch("MCP V/S", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_VS), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_VS);
                AddSwitch(new MultiStateSwitch("MCP CMD A", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_CMD_A), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_CMDA);
                AddSwitch(new MultiStateSwitch("MCP CMD B", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_CMD_B), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_CMDB);
                AddSwitch(new MultiStateSwitch("MCP CWS A", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_CWS_A), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_CWSA);
                AddSwitch(new MultiStateSwitch("MCP CWS B", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_CWS_B), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_CWSB);
                AddSwitch(new MultiStateSwitch("MCP C/O", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_CO), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_CO);
                AddSwitch(new MultiStateSwitch("MCP Speed Int", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_SPEED_INT), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_SI);
                AddSwitch(new MultiStateSwitch("MCP Alt Int", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_ALT_INT), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_MCP_AI);

                // States are indexed in the listed order, not in ascending order. Index 0 is "25",
                // index 2 is "10" and index 4 is "20", so any code that turns a state index into a
                // bank angle must follow this list.
                AddSwitch(bankLimitSwitch = new MultiStateSwitch("MCP Bank limit", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_BANK_LIMIT), ElementCategory.Remote, new string[] { "25", "30", "10", "15", "20" }), RemoteControlEnum.S_MCP_BANK_LIMIT);
                // The two flight director switches use Off and On, not Off and Pushed, as their
                // two state names.
                AddSwitch(new MultiStateSwitch("MCP Captain F/D", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_FD1), ElementCategory.Remote, new string[] { "Off", "On" }), RemoteControlEnum.S_MCP_FD1);
                AddSwitch(new MultiStateSwitch("MCP F/O F/D", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_FD2), ElementCategory.Remote, new string[] { "Off", "On" }), RemoteControlEnum.S_MCP_FD2);
                // Index 0 is Off and index 1 is Arm. This is the object exposed through the
                // internal AtArmSwitch field.
                AddSwitch(AtArmSwitch = new MultiStateSwitch("MCP AT Arm", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_AT), ElementCategory.Remote, new string[] { "Off", "Arm" }), RemoteControlEnum.S_MCP_AT);
                AddSwitch(new MultiStateSwitch("MCP AP Disengage", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_AP_DISENGAGE), ElementCategory.Remote, new string[] { "Normal", "Disengage" }), RemoteControlEnum.S_MCP_AP_DISENGAGE);
                // The EFIS 1 group runs from here to the baro encoder. The EFIS 2 group that
                // follows mirrors it entry for entry, with the same state lists, extra integers
                // and flags, so keep the two groups in step. Some keys differ from their entity
                // names, such as S_EFIS1_METERS for S_MCP_EFIS1_MTRS.
                AddSwitch(new MultiStateSwitch("EFIS 1 WXR", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS1_WXR), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_WXR);
                AddSwitch(new MultiStateSwitch("EFIS 1 STA", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS1_STA), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_STA);
                AddSwitch(new MultiStateSwitch("EFIS 1 WPT", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS1_WPT), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_WPT);
                AddSwitch(new MultiStateSwitch("EFIS 1 ARPT", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS1_ARPT), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_ARPT);
                AddSwitch(new MultiStateSwitch("EFIS 1 DATA", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS1_DATA), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_DATA);
                AddSwitch(new MultiStateSwitch("EFIS 1 POS", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS1_POS), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_POS);
                AddSwitch(new MultiStateSwitch("EFIS 1 TERR", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS1_TERR), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_TERR);
                AddSwitch(new MultiStateSwitch("EFIS 1 TFC", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS1_TFC), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_TFC);
                AddSwitch(new MultiStateSwitch("EFIS 1 CTR", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS1_CTR), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_CTR);
                AddSwitch(new MultiStateSwitch("EFIS 1 FPV", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS1_FPV), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_FPV);
                AddSwitch(new MultiStateSwitch("EFIS 1 MTRS", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS1_MTRS), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_METERS);
                AddSwitch(new MultiStateSwitch("EFIS 1 MINS Reset", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS1_MINIMUMS_RESET), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_MINSRESET);
                AddSwitch(new MultiStateSwitch("EFIS 1 Baro STD", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS1_BARO_STD), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS1_BAROSTD);
                // This overload takes an extra integer before the state list, and this AddSwitch
                // call passes a third argument, true. Only the two Mode and two Range switches
                // pass that argument. The states run APP, VOR, MAP, PLN at indexes 0 to 3.
                AddSwitch(new MultiStateSwitch("EFIS 1 Mode", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS1_MODE), ElementCategory.Remote, 2, new string[] { "APP", "VOR", "MAP", "PLN" }), RemoteControlEnum.S_EFIS1_MODE, true);
                // The selector overload also takes an extra integer, but AddSwitch gets no third
                // argument here. Index 0 is "OFF", 1 is the VOR source and 2 is the ADF source.
                AddSwitch(new MultiStateSwitch("EFIS 1 Selector 1", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS1_SEL1), ElementCategory.Remote, 1, new string[] { "OFF", "VOR 1", "ADF 1" }), RemoteControlEnum.S_EFIS1_SEL1);
                AddSwitch(new MultiStateSwitch("EFIS 1 Selector 2", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS1_SEL2), ElementCategory.Remote, 1, new string[] { "OFF", "VOR 2", "ADF 2" }), RemoteControlEnum.S_EFIS1_SEL2);
                // Eight states at indexes 0 to 7. Each name is double the one before, so index 3
                // is "40" and index 7 is "640". They are stored as strings, not numbers.
                AddSwitch(new MultiStateSwitch("EFIS 1 Range", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS1_RANGE), ElementCategory.Remote, 3, new string[] { "5", "10", "20", "40", "80", "160", "320", "640" }), RemoteControlEnum.S_EFIS1_RANGE, true);
                AddSwitch(new MultiStateSwitch("EFIS 1 Minimums mode", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS1_MINIMUMS_MODE), ElementCategory.Remote, new string[] { "Radio", "Baro" }), RemoteControlEnum.S_EFIS1_MINSMODE);
                AddSwitch(new MultiStateSwitch("EFIS 1 Baro mode", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS1_BARO_MODE), ElementCategory.Remote, new string[] { "Inch", "HPa" }), RemoteControlEnum.S_EFIS1_BAROMODE);
                // An EncoderElement takes its own E_ entity id, a second id built from the
                // matching S_ entity, a null argument and a flag. The flag is true for the
                // minimums encoder and false for the baro encoder. AddSwitch accepts encoders as
                // well as switches.
                AddSwitch(new EncoderElement("EFIS 1 minimums", EntityResolver.ToEntityId(GlobalEntityEnum.E_MCP_EFIS1_MINIMUMS), ElementCategory.Remote, EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS1_MINIMUMS), null, true), RemoteControlEnum.E_EFIS1_MINIMUMS);
                AddSwitch(new EncoderElement("EFIS 1 baro", EntityResolver.ToEntityId(GlobalEntityEnum.E_MCP_EFIS1_BARO), ElementCategory.Remote, EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS1_BARO), null, false), RemoteControlEnum.E_EFIS1_BARO);
                AddSwitch(new MultiStateSwitch("EFIS 2 WXR", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS2_WXR), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_WXR);
                AddSwitch(new MultiStateSwitch("EFIS 2 STA", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS2_STA), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_STA);
                AddSwitch(new MultiStateSwitch("EFIS 2 WPT", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS2_WPT), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_WPT);
                AddSwitch(new MultiStateSwitch("EFIS 2 ARPT", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS2_ARPT), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_ARPT);
                AddSwitch(new MultiStateSwitch("EFIS 2 DATA", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS2_DATA), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_DATA);
                AddSwitch(new MultiStateSwitch("EFIS 2 POS", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS2_POS), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_POS);
                AddSwitch(new MultiStateSwitch("EFIS 2 TERR", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS2_TERR), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_TERR);
                AddSwitch(new MultiStateSwitch("EFIS 2 TFC", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS2_TFC), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_TFC);
                AddSwitch(new MultiStateSwitch("EFIS 2 CTR", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS2_CTR), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_CTR);
                AddSwitch(new MultiStateSwitch("EFIS 2 FPV", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS2_FPV), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_FPV);
                AddSwitch(new MultiStateSwitch("EFIS 2 MTRS", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS2_MTRS), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_METERS);
                AddSwitch(new MultiStateSwitch("EFIS 2 MINS Reset", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS2_MINIMUMS_RESET), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_MINSRESET);
                AddSwitch(new MultiStateSwitch("EFIS 2 Baro STD", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS2_BARO_STD), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_EFIS2_BAROSTD);
                AddSwitch(new MultiStateSwitch("EFIS 2 Mode", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS2_MODE), ElementCategory.Remote, 2, new string[] { "APP", "VOR", "MAP", "PLN" }), RemoteControlEnum.S_EFIS2_MODE, true);
                AddSwitch(new MultiStateSwitch("EFIS 2 Selector 1", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS2_SEL1), ElementCategory.Remote, 1, new string[] { "OFF", "VOR 1", "ADF 1" }), RemoteControlEnum.S_EFIS2_SEL1);
                AddSwitch(new MultiStateSwitch("EFIS 2 Selector 2", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS2_SEL2), ElementCategory.Remote, 1, new string[] { "OFF", "VOR 2", "ADF 2" }), RemoteControlEnum.S_EFIS2_SEL2);
                AddSwitch(new MultiStateSwitch("EFIS 2 Range", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS2_RANGE), ElementCategory.Remote, 3, new string[] { "5", "10", "20", "40", "80", "160", "320", "640" }), RemoteControlEnum.S_EFIS2_RANGE, true);
                AddSwitch(new MultiStateSwitch("EFIS 2 Minimums mode", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS2_MINIMUMS_MODE), ElementCategory.Remote, new string[] { "Radio", "Baro" }), RemoteControlEnum.S_EFIS2_MINSMODE);
                AddSwitch(new MultiStateSwitch("EFIS 2 Baro mode", EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS2_BARO_MODE), ElementCategory.Remote, new string[] { "Inch", "HPa" }), RemoteControlEnum.S_EFIS2_BAROMODE);
                AddSwitch(new EncoderElement("EFIS 2 minimums", EntityResolver.ToEntityId(GlobalEntityEnum.E_MCP_EFIS2_MINIMUMS), ElementCategory.Remote, EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS2_MINIMUMS), null, true), RemoteControlEnum.E_EFIS2_MINIMUMS);
                AddSwitch(new EncoderElement("EFIS 2 baro", EntityResolver.ToEntityId(GlobalEntityEnum.E_MCP_EFIS2_BARO), ElementCategory.Remote, EntityResolver.ToEntityId(GlobalEntityEnum.S_MCP_EFIS2_BARO), null, false), RemoteControlEnum.E_EFIS2_BARO);
                // The two TOGA switches are registered under the same key, S_TQ_TOGA, and differ
                // only in name and entity id. The two AT disengage switches below share
                // S_TQ_AT_DISENGAGE in the same way.
                AddSwitch(new MultiStateSwitch("TOGA", EntityResolver.ToEntityId(GlobalEntityEnum.S_THROTTLE_TOGA), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_TQ_TOGA);
                AddSwitch(new MultiStateSwitch("TOGA 2nd switch", EntityResolver.ToEntityId(GlobalEntityEnum.S_THROTTLE_TOGA_2), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_TQ_TOGA);
                AddSwitch(new MultiStateSwitch("AT Disengage", EntityResolver.ToEntityId(GlobalEntityEnum.S_THROTTLE_AT_DISENGAGE), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_TQ_AT_DISENGAGE);
                AddSwitch(new MultiStateSwitch("AT Disengage 2nd switch", EntityResolver.ToEntityId(GlobalEntityEnum.S_THROTTLE_AT_DISENGAGE_2), ElementCategory.Remote, new string[] { "Off", "Pushed" }), RemoteControlEnum.S_TQ_AT_DISENGAGE);
                // Both stabiliser cutout switches put Normal at index 0, so index 1 is the Cutout
                // state.
                AddSwitch(new MultiStateSwitch("Stab trim main elec", EntityResolver.ToEntityId(GlobalEntityEnum.S_THROTTLE_STAB_TRIM_ELEC), ElementCategory.Remote, new string[] { "Normal", "Cutout" }), RemoteControlEnum.S_TQ_STAB_CUTOUT_MAIN);
                AddSwitch(new MultiStateSwitch("Stab trim main auto pilot", EntityResolver.ToEntityId(GlobalEntityEnum.S_THROTTLE_STAB_TRIM_AP), ElementCategory.Remote, new string[] { "Normal", "Cutout" }), RemoteControlEnum.S_TQ_STAB_CUTOUT_AUTOPILOT);
                // This is the only element here filed under ElementCategory.Pedestal; every other
                // element given a category uses Remote.
                AddSwitch(new MultiStateSwitch("Stab trim override", EntityResolver.ToEntityId(GlobalEntityEnum.S_PEDESTAL_STAB_TRIM_OVERRIDE), ElementCategory.Pedestal, new string[] { "Normal", "Override" }), RemoteControlEnum.S_PEDESTAL_STAB_TRIM_OVERRIDE);
                // RegisterButton receives elements that Aircraft.Instance already owns rather than
                // new ones. The aircraft and its ThrottleState, SpeedBrake and WeatherRadar must
                // therefore be built before this constructor runs. CutoffSwitches must hold at
                // least two entries and WeatherRadar.Controls at least one.
                RegisterButton(Aircraft.Instance.ThrottleState.CutoffSwitches[0], RemoteControlEnum.S_TQ_CUTOFF1);
                RegisterButton(Aircraft.Instance.ThrottleState.CutoffSwitches[1], RemoteControlEnum.S_TQ_CUTOFF2);
                RegisterButton(Aircraft.Instance.SpeedBrake.Lever.HornCutoutSwitch, RemoteControlEnum.S_TQ_HORNCUTOUT);
                // The yoke A/P disconnect key is registered with the switch object held by the
                // first weather radar control set, so both refer to the same object.
                RegisterButton(Aircraft.Instance.WeatherRadar.Controls[0].ApDisconnectSwitch, RemoteControlEnum.S_YOKE_AP_DISCONNECT);

                // Each AddValue call passes a name, four integers, a flag, then V_, N_ and E_
                // GlobalEntityEnum ids and a RemoteControlEnum key. The flag is true only for the
                // heading and the two course values, the three entries whose integers span 0 to
                // 359.
                AddValue("MCP ALT VAL", 10000, 0, 50000, 100, false, GlobalEntityEnum.V_MCP_ALT, GlobalEntityEnum.N_MCP_ALT, GlobalEntityEnum.E_MCP_ALT, RemoteControlEnum.V_MCP_ALT);
                AddValue("MCP HEADING VAL", 0, 0, 359, 1, true, GlobalEntityEnum.V_MCP_HEADING, GlobalEntityEnum.N_MCP_HEADING, GlobalEntityEnum.E_MCP_HEADING, RemoteControlEnum.V_MCP_HEADING);
                // The key here is spelled V_MSP_CRS1, unlike V_MCP_CRS2 on the next line, so a
                // search for the MCP prefix will not find it.
                AddValue("MCP COURSE 1 VAL", 0, 0, 359, 1, true, GlobalEntityEnum.V_MCP_COURSE1, GlobalEntityEnum.N_MCP_COURSE1, GlobalEntityEnum.E_MCP_COURSE1, RemoteControlEnum.V_MSP_CRS1);
                AddValue("MCP COURSE 2 VAL", 0, 0, 359, 1, true, GlobalEntityEnum.V_MCP_COURSE2, GlobalEntityEnum.N_MCP_COURSE2, GlobalEntityEnum.E_MCP_COURSE2, RemoteControlEnum.V_MCP_CRS2);
                AddValue("MCP SPEED VAL", 100, 10, 400, 1, false, GlobalEntityEnum.V_MCP_SPEED, GlobalEntityEnum.N_MCP_SPEED, GlobalEntityEnum.E_MCP_SPEED, RemoteControlEnum.V_MCP_SPEED);
                // This is the only value with a negative integer, -4000, followed by 4000.
                AddValue("MCP V/S VAL", 0, -4000, 4000, 100, false, GlobalEntityEnum.V_MCP_VS, GlobalEntityEnum.N_MCP_VS, GlobalEntityEnum.E_MCP_VS, RemoteControlEnum.V_MCP_VS);

                // AddAnalogInput takes the RemoteControlEnum before the GlobalEntityEnum, the same
                // order as RemoteIndicator. The two thrust handles use the N_REMOTE_THROTTLE
                // entity ids.
                AddAnalogInput("Remote thrust handle left", RemoteControlEnum.N_THROTTLE_LEFT, GlobalEntityEnum.N_REMOTE_THROTTLE_LEFT, ElementCategory.Remote);
                AddAnalogInput("Remote thrust handle right", RemoteControlEnum.N_THROTTLE_RIGHT, GlobalEntityEnum.N_REMOTE_THROTTLE_RIGHT, ElementCategory.Remote);
            } 
        }

        /// <summary>
        /// Public and empty, so calling it has no effect beyond the call itself. NoInlining stops
        /// the JIT from inlining it, so each call stays a real method call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void guard()
        { 
        }

        private sealed partial class TrimMotorBindings
        {
            /// <summary>
            /// Both gates are set once in the service constructor and remain null until then.
            /// ReadTrimValue, handed to the trim NumericalField as its getter, is an instance
            /// method of this class, so it can reach these two fields on the same object.
            /// </summary>
            public GateElement TrimMotorUp;
            public GateElement TrimMotorDown;
        }
    }
}
