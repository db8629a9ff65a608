/*
 * Exposes the panel's switches, gates, indicators, numeric displays and encoders to remote clients
 * through a WCF duplex service. The single instance is created on first use, and its constructor
 * builds every element and attaches change callbacks. When a switch, encoder or numeric channel
 * changes, the new value goes out through ToggleProject to each callback channel that a client
 * registered with subscribe. Incoming pushValue calls look up an id and set a gate, a switch
 * registered with GenerateStream, or an indicator. Small nested classes hold what each callback
 * needs, such as the client id, step size, default value and wrap flag of a numeric channel.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using ObdeTro;
using BeldaLor;
using CyvoTor;

namespace ZenreVio
{
	/// <summary>
	/// InstanceContextMode.Single makes WCF send every call to one service object, so all clients
	/// share the subscriber list, the switch map and the stored display values.
	/// AddressFilterMode.Any lets the endpoint accept a message whatever address it was sent to.
	/// </summary>
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, AddressFilterMode = AddressFilterMode.Any)]
	internal sealed class ActionToken : IRemoteControl
	{
		/// <summary>
		/// Instance returned by LoadMethod. It stays null until the first read of that property.
		/// </summary>
		private static ActionToken parentVersion;

		/// <summary>
		/// Callback channels added by subscribe. ToggleProject sends each outgoing value to every
		/// channel here and removes any channel whose call throws.
		/// </summary>
		private List<IRemotecontrolCallback> propStoreLength;

		/// <summary>
		/// Switches that pushValue may set, keyed by client id. Only GenerateStream adds entries;
		/// BatchBuildMethod does not, so a switch wired for outgoing values is not settable here
		/// unless it is also registered through GenerateStream.
		/// </summary>
		private Dictionary<RemoteControlEnum, Switch> keywordsMap;

		/// <summary>
		/// Switch bound to the RemoteControl_MCP_Led_Connection entity. It is internal so other
		/// code in the assembly can reach it, and its changes are forwarded like those of the other
		/// BatchBuildMethod switches.
		/// </summary>
		internal Switch dataAvailable;

		/// <summary>
		/// Two-state switch whose changes go to NavigateConnection rather than to clients. While
		/// its state is 1, the heading encoder and the heading display work on managerLength
		/// instead of the heading value.
		/// </summary>
		private Switch activePath;

		/// <summary>
		/// Five-state switch whose state names InsertNode parses as integers and steps through in
		/// units of 5.
		/// </summary>
		private Switch managerLength;

		/// <summary>
		/// Switch that NavigateConnection pulses to state 1 and then 0.
		/// </summary>
		private Switch parentNames;

		/// <summary>
		/// Set by InsertNode whenever managerLength is adjusted, and cleared when activePath
		/// changes to 1. NavigateConnection pulses parentNames on a change away from 1 only if no
		/// adjustment happened since.
		/// </summary>
		private bool generatorAvailable;

		/// <summary>
		/// Latest values from CheckActivator, keyed by encoder entity. ProcessConverter.LoadMethod
		/// shows these in preference to its channel default.
		/// </summary>
		private Dictionary<GlobalEntityEnum, int> namesAvailable;

		/// <summary>
		/// Builds every element in the Throttle_MCP domain, except the one at the end that uses
		/// Misc, and wires its callbacks. Runs once, on the first read of LoadMethod. The fields
		/// parentNames, managerLength and activePath are assigned here, and both NavigateConnection
		/// and InsertNode read them, so those fields must keep being set in this constructor.
		/// </summary>
		private ActionToken()
		{
			this.propStoreLength = new List<IRemotecontrolCallback>();
			this.keywordsMap = new Dictionary<RemoteControlEnum, Switch>();
			this.namesAvailable = new Dictionary<GlobalEntityEnum, int>();
			// Holds the two gates read by the NumericalOutput created below. Both fields are
			// filled before that output is constructed with FormatContext as its value source.
			ActionToken.ConnectionProvider connectionProvider = new ActionToken.ConnectionProvider();
			// Gates and indicators built here are not kept in fields. pushValue later finds them
			// by id only through the static WindowLoader.remoteGates and ToolboxInfo.indicators
			// maps.
			new WindowLoader(NetworkConverter.AttachTemplate(115423), Domain.Throttle_MCP, GlobalEntityEnum.MCP_Ias_Right_EncoderIsr, RemoteControlEnum.GlareshieldCommandStaticBase + 0);
			new WindowLoader(NetworkConverter.AttachTemplate(115474), Domain.Throttle_MCP, GlobalEntityEnum.MCP_Ias_Right_Hold, RemoteControlEnum.GlareshieldCommandStaticBase + 1);
			connectionProvider.parentVersion = new WindowLoader(NetworkConverter.AttachTemplate(115527), Domain.Throttle_MCP, GlobalEntityEnum.MCP_Ias_Left_Btn, RemoteControlEnum.GlareshieldCommandStaticBase + 2);
			connectionProvider.propStoreLength = new WindowLoader(NetworkConverter.AttachTemplate(115554), Domain.Throttle_MCP, GlobalEntityEnum.MCP_Ias_Right_Btn, RemoteControlEnum.GlareshieldCommandStaticBase + 3);
			// Output whose value comes from ConnectionProvider.FormatContext: 1.0, -1.0 or 0.0,
			// depending on which of the two gates assigned just above is on.
			new NumericalOutput(NetworkConverter.AttachTemplate(115585), StubDesigner.DisableDisk(GlobalEntityEnum.OverheadPanel_AdirsUnit3_Source), Domain.Throttle_MCP, new NumericalOutput.calculateValue(connectionProvider.FormatContext), 0.0);
			// Entity and id values are offsets from a base, so the four FlightDeck_MCP_Btn
			// entities +0 to +3 pair with client ids +96 to +99.
			new WindowLoader(NetworkConverter.AttachTemplate(115618), Domain.Throttle_MCP, GlobalEntityEnum.FlightDeck_MCP_Btn + 0, RemoteControlEnum.GlareshieldCommandStaticBase + 96);
			new WindowLoader(NetworkConverter.AttachTemplate(115657), Domain.Throttle_MCP, GlobalEntityEnum.FlightDeck_MCP_Btn + 1, RemoteControlEnum.GlareshieldCommandStaticBase + 97);
			new WindowLoader(NetworkConverter.AttachTemplate(115696), Domain.Throttle_MCP, GlobalEntityEnum.FlightDeck_MCP_Btn + 2, RemoteControlEnum.GlareshieldCommandStaticBase + 98);
			new WindowLoader(NetworkConverter.AttachTemplate(115733), Domain.Throttle_MCP, GlobalEntityEnum.FlightDeck_MCP_Btn + 3, RemoteControlEnum.GlareshieldCommandStaticBase + 99);
			// Indicators paired with their entity. Across these seventeen calls the ids cover +79
			// to +95, each used once, in no numeric order.
			new ToolboxInfo(NetworkConverter.AttachTemplate(115770), RemoteControlEnum.GlareshieldCommandStaticBase + 79, GlobalEntityEnum.MCP_Ias_Left_LedSpeed, Domain.Throttle_MCP);
			new ToolboxInfo(NetworkConverter.AttachTemplate(115785), RemoteControlEnum.GlareshieldCommandStaticBase + 87, GlobalEntityEnum.MCP_Spd_Led_Mach, Domain.Throttle_MCP);
			new ToolboxInfo(NetworkConverter.AttachTemplate(115810), RemoteControlEnum.GlareshieldCommandStaticBase + 86, GlobalEntityEnum.MCP_Spd_SMallFont, Domain.Throttle_MCP);
			new ToolboxInfo(NetworkConverter.AttachTemplate(115825), RemoteControlEnum.GlareshieldCommandStaticBase + 89, GlobalEntityEnum.MCP_Spd_Led_Managed_Phase, Domain.Throttle_MCP);
			new ToolboxInfo(NetworkConverter.AttachTemplate(115844), RemoteControlEnum.GlareshieldCommandStaticBase + 90, GlobalEntityEnum.MCP_Spd_Led_Blank, Domain.Throttle_MCP);
			new ToolboxInfo(NetworkConverter.AttachTemplate(115863), RemoteControlEnum.GlareshieldCommandStaticBase + 91, GlobalEntityEnum.MCP_Spd_Led_Dot3Digit, Domain.Throttle_MCP);
			new ToolboxInfo(NetworkConverter.AttachTemplate(115882), RemoteControlEnum.GlareshieldCommandStaticBase + 92, GlobalEntityEnum.MCP_Spd_Led_Dot2Digit, Domain.Throttle_MCP);
			new ToolboxInfo(NetworkConverter.AttachTemplate(115901), RemoteControlEnum.GlareshieldCommandStaticBase + 83, GlobalEntityEnum.MCP_Spd_SegmentDisplayENG1, Domain.Throttle_MCP);
			new ToolboxInfo(NetworkConverter.AttachTemplate(115924), RemoteControlEnum.GlareshieldCommandStaticBase + 84, GlobalEntityEnum.MCP_Spd_Led_Dot1Digit, Domain.Throttle_MCP);
			new ToolboxInfo(NetworkConverter.AttachTemplate(115941), RemoteControlEnum.GlareshieldCommandStaticBase + 82, GlobalEntityEnum.MCP_Spd_SegmentDisplayENG3, Domain.Throttle_MCP);
			new ToolboxInfo(NetworkConverter.AttachTemplate(115974), RemoteControlEnum.GlareshieldCommandStaticBase + 80, GlobalEntityEnum.MCP_Spd_SegmentDisplayENG2, Domain.Throttle_MCP);
			new ToolboxInfo(NetworkConverter.AttachTemplate(115987), RemoteControlEnum.GlareshieldCommandStaticBase + 81, GlobalEntityEnum.MCP_Spd_SegmentDisplayENG4, Domain.Throttle_MCP);
			new ToolboxInfo(NetworkConverter.AttachTemplate(116006), RemoteControlEnum.GlareshieldCommandStaticBase + 85, GlobalEntityEnum.MCP_Spd_Led_TCAS, Domain.Throttle_MCP);
			new ToolboxInfo(NetworkConverter.AttachTemplate(116029), RemoteControlEnum.GlareshieldCommandStaticBase + 95, GlobalEntityEnum.MCP_Spd_Led_EngOut, Domain.Throttle_MCP);
			new ToolboxInfo(NetworkConverter.AttachTemplate(116046), RemoteControlEnum.GlareshieldCommandStaticBase + 88, GlobalEntityEnum.MCP_Spd_Led_MCPSpeed, Domain.Throttle_MCP);
			new ToolboxInfo(NetworkConverter.AttachTemplate(116061), RemoteControlEnum.GlareshieldCommandStaticBase + 93, GlobalEntityEnum.MCP_Spd_Led_350, Domain.Throttle_MCP);
			new ToolboxInfo(NetworkConverter.AttachTemplate(116094), RemoteControlEnum.GlareshieldCommandStaticBase + 94, GlobalEntityEnum.MCP_Spd_Led_250, Domain.Throttle_MCP);
			// Not passed to BatchBuildMethod, so its state changes reach NavigateConnection and
			// are never sent to clients.
			this.activePath = new Switch(NetworkConverter.AttachTemplate(116127), Domain.Throttle_MCP, new Switch.onChange(this.NavigateConnection), new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			});
			// Each BatchBuildMethod call attaches a forwarder that sends the switch's new state to
			// clients under the given id, but only while the switch reports active input.
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(115974), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Spd_Btn_ENG1), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 9);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116172), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Spd_Btn_ENG2), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 10);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116201), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Spd_Btn_ENG3), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 13);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116029), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Spd_Btn_EngOut), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 12);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(115924), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Spd_Btn_MSPD), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 15);
			// Assigning inside the argument keeps a reference for NavigateConnection and still
			// wires the forwarder.
			this.BatchBuildMethod(this.parentNames = new Switch(NetworkConverter.AttachTemplate(116234), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Spd_Btn_LVLCHG), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 14);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116006), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Spd_Btn_TCAS), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 16);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(115810), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Spd_Btn_MACH), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 17);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(115785), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Spd_Btn_LNAV), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 18);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116046), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Spd_Btn_VORLOC), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 19);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(115825), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Spd_Btn_HDGTRK), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 20);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(115844), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Spd_Btn_ALTHLD), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 21);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(115863), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Spd_Btn_VS), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 22);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(115882), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Spd_Btn_FPA), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 23);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116265), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Alt_Btn_Push), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 27);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116280), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Alt_EncoderIsr), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 29);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116307), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Alt_Btn_FiftIncrement), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 30);
			// Stored for InsertNode and for the heading display in ProcessConverter.LoadMethod.
			// Both call int.Parse on its state names.
			this.BatchBuildMethod(this.managerLength = new Switch(NetworkConverter.AttachTemplate(116330), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Alt_Led_Status), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(52562),
				NetworkConverter.AttachTemplate(52567),
				NetworkConverter.AttachTemplate(31215),
				NetworkConverter.AttachTemplate(52557),
				NetworkConverter.AttachTemplate(31210)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 28);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116359), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Alt_Led_SharedDigit), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(20768)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 25);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116390), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Alt_Led_Digit), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(20768)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 26);
			this.BatchBuildMethod(this.dataAvailable = new Switch(NetworkConverter.AttachTemplate(116413), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Led_Connection), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(106476)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 11);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116434), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Btn_Climb), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(19199),
				NetworkConverter.AttachTemplate(116467)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 24);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116486), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Btn_Ap1), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 37);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116507), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Btn_Ap2), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 38);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116528), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Btn_At), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 39);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116549), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Btn_Lnav), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 40);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116572), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Btn_Vorloc), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 41);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116595), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Btn_App), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 42);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116616), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Btn_Hdg), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 43);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116639), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Btn_Alt), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 44);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116660), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Btn_Vs), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 45);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116681), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Btn_Fpa), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 46);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116702), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Btn_N1), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 47);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116725), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Btn_Speed), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 55);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116760), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Btn_Flch), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 54);
			// The trailing true adds an IOEncoder that steps this switch one position per turn
			// event. The other calls ending in true get the same encoder.
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116791), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Sw_Fd), Domain.Throttle_MCP, 2, new string[]
			{
				NetworkConverter.AttachTemplate(116814),
				NetworkConverter.AttachTemplate(116821),
				NetworkConverter.AttachTemplate(116828),
				NetworkConverter.AttachTemplate(116835)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 50, true);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116842), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Sw_At), Domain.Throttle_MCP, 1, new string[]
			{
				NetworkConverter.AttachTemplate(38343),
				NetworkConverter.AttachTemplate(116877),
				NetworkConverter.AttachTemplate(116888)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 48);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116899), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Sw_Autoland), Domain.Throttle_MCP, 1, new string[]
			{
				NetworkConverter.AttachTemplate(38343),
				NetworkConverter.AttachTemplate(116934),
				NetworkConverter.AttachTemplate(116945)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 49);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(116956), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Sw_Speed), Domain.Throttle_MCP, 3, new string[]
			{
				NetworkConverter.AttachTemplate(31220),
				NetworkConverter.AttachTemplate(31215),
				NetworkConverter.AttachTemplate(31210),
				NetworkConverter.AttachTemplate(52577),
				NetworkConverter.AttachTemplate(116981),
				NetworkConverter.AttachTemplate(116986),
				NetworkConverter.AttachTemplate(116993),
				NetworkConverter.AttachTemplate(117000)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 51, true);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117007), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Sw_Loc), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(117048),
				NetworkConverter.AttachTemplate(117059)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 53);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117068), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Sw_Glideslope), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(117101),
				NetworkConverter.AttachTemplate(117110)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 52);
			// Encoder passed to the IOEncoder overload: each onChange value goes to clients
			// unchanged under id +56, and the next encoder's values go out under +57.
			this.BatchBuildMethod(new IOEncoder(NetworkConverter.AttachTemplate(117117), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Fd_EncoderIsrCapt), Domain.Throttle_MCP, StubDesigner.DisableDisk(GlobalEntityEnum.FlightDeck_MCP_FDSwitch_Left), null, true), RemoteControlEnum.GlareshieldCommandStaticBase + 56);
			this.BatchBuildMethod(new IOEncoder(NetworkConverter.AttachTemplate(117148), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Fd_EncoderIsrFo), Domain.Throttle_MCP, StubDesigner.DisableDisk(GlobalEntityEnum.FlightDeck_MCP_FDSwitch_Right), null, false), RemoteControlEnum.GlareshieldCommandStaticBase + 57);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117171), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Btn_Appr), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 58);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117192), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Btn_Cws_A), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 59);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117213), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Btn_Cws_B), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 60);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117234), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Btn_AltIntv), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 61);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117257), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Btn_Vorlocmach), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 62);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117280), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Btn_Lvlchg), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 63);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117301), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Btn_HdgHold), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 64);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117324), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Btn_GsAligned), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 65);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117345), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Sw_ApProc), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 66);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117366), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Sw_Sound), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 67);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117387), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Sw_Bank), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 68);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117410), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Btn_OutboardCwsR), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 76);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117445), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Btn_OutboardCwsL), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 75);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117476), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Sw_BankAngle), Domain.Throttle_MCP, 2, new string[]
			{
				NetworkConverter.AttachTemplate(116814),
				NetworkConverter.AttachTemplate(116821),
				NetworkConverter.AttachTemplate(116828),
				NetworkConverter.AttachTemplate(116835)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 71, true);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117499), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Sw_NoseDown), Domain.Throttle_MCP, 1, new string[]
			{
				NetworkConverter.AttachTemplate(38343),
				NetworkConverter.AttachTemplate(116877),
				NetworkConverter.AttachTemplate(116888)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 69);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117534), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Sw_NoseUp), Domain.Throttle_MCP, 1, new string[]
			{
				NetworkConverter.AttachTemplate(38343),
				NetworkConverter.AttachTemplate(116934),
				NetworkConverter.AttachTemplate(116945)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 70);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117569), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Sw_Airspeed), Domain.Throttle_MCP, 3, new string[]
			{
				NetworkConverter.AttachTemplate(31220),
				NetworkConverter.AttachTemplate(31215),
				NetworkConverter.AttachTemplate(31210),
				NetworkConverter.AttachTemplate(52577),
				NetworkConverter.AttachTemplate(116981),
				NetworkConverter.AttachTemplate(116986),
				NetworkConverter.AttachTemplate(116993),
				NetworkConverter.AttachTemplate(117000)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 72, true);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117594), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Sw_RollMode), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(117048),
				NetworkConverter.AttachTemplate(117059)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 74);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117635), StubDesigner.DisableDisk(GlobalEntityEnum.RemoteControl_MCP_Sw_PitchMode), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(117101),
				NetworkConverter.AttachTemplate(117110)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 73);
			this.BatchBuildMethod(new IOEncoder(NetworkConverter.AttachTemplate(117668), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Att_RotationKnobCapt), Domain.Throttle_MCP, StubDesigner.DisableDisk(GlobalEntityEnum.FlightDeck_MCP_FDSwitch_AttLeft), null, true), RemoteControlEnum.GlareshieldCommandStaticBase + 77);
			this.BatchBuildMethod(new IOEncoder(NetworkConverter.AttachTemplate(117699), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Att_RotationKnobFO), Domain.Throttle_MCP, StubDesigner.DisableDisk(GlobalEntityEnum.FlightDeck_MCP_FDSwitch_AttRight), null, false), RemoteControlEnum.GlareshieldCommandStaticBase + 78);
			// Uses id +4, as the next switch does, so clients receive both under one id. The two
			// left-side switches below share +5 in the same way.
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117722), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Aa_UpR_Btn), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 4);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117731), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Aa_DnR_Btn), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 4);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117762), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Aa_UpL_Btn), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 5);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117787), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Aa_DnL_Btn), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(20761),
				NetworkConverter.AttachTemplate(36678)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 5);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117834), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Att_SwitchCapt_Btn), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(19199),
				NetworkConverter.AttachTemplate(117873)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 101);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117886), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Att_SwitchFO_Btn), Domain.Throttle_MCP, new string[]
			{
				NetworkConverter.AttachTemplate(19199),
				NetworkConverter.AttachTemplate(117873)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 102);
			this.BatchBuildMethod(new Switch(NetworkConverter.AttachTemplate(117937), StubDesigner.DisableDisk(GlobalEntityEnum.MCP_Fma_AutoLandStatus_Res), Domain.Misc, new string[]
			{
				NetworkConverter.AttachTemplate(19199),
				NetworkConverter.AttachTemplate(117974)
			}), RemoteControlEnum.GlareshieldCommandStaticBase + 103);
			// Switches owned elsewhere in PathTree are registered for incoming pushValue only. No
			// forwarder is attached, so their changes are not sent to clients from here.
			this.GenerateStream(PathTree.EditClient.fuel.cutOffSwitches[0], RemoteControlEnum.GlareshieldCommandStaticBase + 6);
			this.GenerateStream(PathTree.EditClient.fuel.cutOffSwitches[1], RemoteControlEnum.GlareshieldCommandStaticBase + 7);
			this.GenerateStream(PathTree.EditClient.warning.gearWarning.gearHorn, RemoteControlEnum.GlareshieldCommandStaticBase + 8);
			this.GenerateStream(PathTree.EditClient.mip.asa[0].disconnectSwitch, RemoteControlEnum.GlareshieldCommandStaticBase + 100);
			// Argument order is: name, default value, two values passed on to AnalogElement, step,
			// wrap flag, encoder entity, display entity, receiver entity and client id. Speed
			// steps by 100 from 10000. Heading and both courses step by 1 and wrap within 0..359.
			// Altitude steps by 1 from 100, and vertical speed steps by 100 from 0.
			this.SortDeployment(NetworkConverter.AttachTemplate(117991), 10000, 0, 50000, 100, false, GlobalEntityEnum.FlightDeck_MCP_EncoderIsrSpeed, GlobalEntityEnum.MCP_Spd_DisplayIndex, GlobalEntityEnum.MCP_Spd_EncoderReceiver, RemoteControlEnum.GlareshieldCommandStaticBase + 33);
			this.SortDeployment(NetworkConverter.AttachTemplate(118014), 0, 0, 359, 1, true, GlobalEntityEnum.FlightDeck_MCP_EncoderIsrHeading, GlobalEntityEnum.MCP_Hdg_DisplayIndex, GlobalEntityEnum.MCP_Hdg_EncoderReceiver, RemoteControlEnum.GlareshieldCommandStaticBase + 32);
			this.SortDeployment(NetworkConverter.AttachTemplate(118045), 0, 0, 359, 1, true, GlobalEntityEnum.FlightDeck_MCP_EncoderIsrCourse1, GlobalEntityEnum.MCP_Hdg_EncoderIndexCourse1, GlobalEntityEnum.MCP_Hdg_EncoderReceiverCourse1, RemoteControlEnum.GlareshieldCommandStaticBase + 35);
			this.SortDeployment(NetworkConverter.AttachTemplate(118078), 0, 0, 359, 1, true, GlobalEntityEnum.FlightDeck_MCP_EncoderIsrCourse2, GlobalEntityEnum.MCP_Hdg_EncoderIndexCourse2, GlobalEntityEnum.MCP_Hdg_EncoderReceiverCourse2, RemoteControlEnum.GlareshieldCommandStaticBase + 36);
			this.SortDeployment(NetworkConverter.AttachTemplate(118111), 100, 10, 400, 1, false, GlobalEntityEnum.FlightDeck_MCP_EncoderIsrAlt, GlobalEntityEnum.MCP_Alt_DisplayIndex, GlobalEntityEnum.MCP_Alt_EncoderReceiver, RemoteControlEnum.GlareshieldCommandStaticBase + 31);
			this.SortDeployment(NetworkConverter.AttachTemplate(118138), 0, -4000, 4000, 100, false, GlobalEntityEnum.FlightDeck_MCP_EncoderIsrVs, GlobalEntityEnum.MCP_Vs_DisplayIndex, GlobalEntityEnum.MCP_Vs_EncoderReceiver, RemoteControlEnum.GlareshieldCommandStaticBase + 34);
		}

		/// <summary>
		/// The first read constructs the instance and so builds every element; later reads return
		/// the same object.
		/// </summary>
		public static ActionToken LoadMethod
		{
			get
			{
				if (ActionToken.parentVersion == null)
				{
					ActionToken.parentVersion = new ActionToken();
				}
				return ActionToken.parentVersion;
			}
		}

		/// <summary>
		/// Records six display values, each keyed by its encoder entity and replacing the previous
		/// value for that entity. The first argument goes under EncoderIsrHeading, the second under
		/// EncoderIsrAlt, the third under EncoderIsrSpeed, the fourth under EncoderIsrVs, the sixth
		/// under EncoderIsrCourse1 and the seventh under EncoderIsrCourse2.
		/// </summary>
		internal void CheckActivator(int parentVersion, int propStoreLength, int keywordsMap, int dataAvailable, int activePath, int managerLength, int parentNames)
		{
			this.namesAvailable[GlobalEntityEnum.FlightDeck_MCP_EncoderIsrSpeed] = keywordsMap;
			this.namesAvailable[GlobalEntityEnum.FlightDeck_MCP_EncoderIsrHeading] = parentVersion;
			this.namesAvailable[GlobalEntityEnum.FlightDeck_MCP_EncoderIsrAlt] = propStoreLength;
			this.namesAvailable[GlobalEntityEnum.FlightDeck_MCP_EncoderIsrVs] = dataAvailable;
			this.namesAvailable[GlobalEntityEnum.FlightDeck_MCP_EncoderIsrCourse1] = managerLength;
			this.namesAvailable[GlobalEntityEnum.FlightDeck_MCP_EncoderIsrCourse2] = parentNames;
		}

		/// <summary>
		/// Moves managerLength by 5 for each encoder step, then picks the state whose name equals
		/// the result. Called only from ProcessConverter.CheckActivator, for the heading channel
		/// while activePath is 1.
		/// </summary>
		private void InsertNode(int parentVersion)
		{
			string[] array = this.managerLength.getStates();
			// Recording the adjustment stops NavigateConnection from pulsing parentNames when
			// activePath next changes away from 1.
			this.generatorAvailable = true;
			// int.Parse throws if the current state name is not an integer, and the exception
			// propagates to the encoder callback.
			int num = int.Parse(array[this.managerLength.getState()]) + 5 * parentVersion;
			// Clamps to 10..30. For example, a value of 25 turned +2 gives 35, which is cut to 30;
			// a value of 15 turned -2 gives 5, which is raised to 10.
			if (num > 30)
			{
				num = 30;
			}
			else if (num < 10)
			{
				num = 10;
			}
			// Takes the first state whose name matches the clamped number as text. If no name
			// matches, the switch keeps its current state.
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i] == num.ToString())
				{
					this.managerLength.setState(i, false, NetworkConverter.AttachTemplate(52526), false);
					return;
				}
			}
		}

		/// <summary>
		/// Builds one numeric channel from three parts. An AnalogElement holds the working value, a
		/// NumericalOutput on the display entity shows ProcessConverter.LoadMethod, and an
		/// IOEncoder on the receiver entity sends turns to ProcessConverter.CheckActivator. The
		/// ProcessConverter carries the id, default, step and wrap flag shared by those callbacks.
		/// </summary>
		private void SortDeployment(string parentVersion, int propStoreLength, int keywordsMap, int dataAvailable, int activePath, bool managerLength, GlobalEntityEnum parentNames, GlobalEntityEnum generatorAvailable, GlobalEntityEnum namesAvailable, RemoteControlEnum namesInitialized)
		{
			ActionToken.ProcessConverter processConverter = new ActionToken.ProcessConverter();
			processConverter.generatorAvailable = this;
			processConverter.parentVersion = namesInitialized;
			processConverter.propStoreLength = parentNames;
			processConverter.keywordsMap = propStoreLength;
			processConverter.dataAvailable = namesAvailable;
			processConverter.activePath = activePath;
			processConverter.parentNames = managerLength;
			processConverter.managerLength = new AnalogElement(parentVersion, Domain.Throttle_MCP, StubDesigner.DisableDisk(processConverter.propStoreLength), keywordsMap, dataAvailable, false, null);
			// Sets the element to the default value before the forwarding callback is attached.
			processConverter.managerLength.setValue(processConverter.keywordsMap, false);
			// From here on, each value change of the element is sent to clients under the channel
			// id.
			processConverter.managerLength.callback += new AnalogElement.onChange(processConverter.SearchConnection);
			// The output and encoder names are built from the channel name plus a fixed suffix,
			// through ComponentInfo.DisableDisk.
			new NumericalOutput(ComponentInfo.DisableDisk(parentVersion, NetworkConverter.AttachTemplate(115372)), StubDesigner.DisableDisk(generatorAvailable), Domain.Throttle_MCP, new NumericalOutput.calculateValue(processConverter.LoadMethod), 0.0);
			new IOEncoder(ComponentInfo.DisableDisk(parentVersion, NetworkConverter.AttachTemplate(115387)), StubDesigner.DisableDisk(processConverter.dataAvailable), Domain.Throttle_MCP, new IOEncoder.onChangeDelegate(processConverter.CheckActivator));
		}

		/// <summary>
		/// Applies a client value by id. It checks gates first, then GenerateStream switches, then
		/// indicators, and stops at the first match; an id found in none of them is ignored. For a
		/// gate, any nonzero value means on.
		/// </summary>
		public void pushValue(RemoteControlEnum id, int value)
		{
			if (WindowLoader.remoteGates.ContainsKey(id))
			{
				WindowLoader.remoteGates[id].EditEditor(value != 0);
				return;
			}
			if (this.keywordsMap.ContainsKey(id))
			{
				// The value is used directly as the switch state index.
				this.keywordsMap[id].setState(value, false, NetworkConverter.AttachTemplate(115404), false);
				return;
			}
			if (ToolboxInfo.indicators.ContainsKey(id))
			{
				ToolboxInfo toolboxInfo = ToolboxInfo.indicators[id];
				IndicatorState state;
				switch (value)
				{
				case 2:
					state = IndicatorState.BRIGHT;
					break;
				case 1:
					state = IndicatorState.BRIGHT;
					break;
				default:
					state = IndicatorState.BRIGHT;
					break;
				}
				toolboxInfo.OrderAddin(state);
			}
		}

		/// <summary>
		/// Walks the list backward, so that RemoveAt(i) after a failed call cannot shift an
		/// unvisited channel into a slot already passed. Any exception drops that subscriber
		/// permanently; it gets values again only after calling subscribe again.
		/// </summary>
		public void ToggleProject(RemoteControlEnum parentVersion, int propStoreLength)
		{
			for (int i = this.propStoreLength.Count - 1; i >= 0; i--)
			{
				try
				{
					this.propStoreLength[i].pushValue(parentVersion, propStoreLength);
				}
				catch (Exception)
				{
					this.propStoreLength.RemoveAt(i);
				}
			}
		}

		/// <summary>
		/// Registers a switch for pushValue. A second registration under the same id replaces the
		/// first.
		/// </summary>
		public void GenerateStream(Switch parentVersion, RemoteControlEnum propStoreLength)
		{
			this.keywordsMap[propStoreLength] = parentVersion;
		}

		public void BatchBuildMethod(Switch parentVersion, RemoteControlEnum propStoreLength)
		{
			this.BatchBuildMethod(parentVersion, propStoreLength, false);
		}

		/// <summary>
		/// Captures the switch, id and owner in an EditorInvoker and subscribes its DetachPciture
		/// to the switch's callback. With the third argument true, it also creates an encoder that
		/// steps the switch through CloseDisk.
		/// </summary>
		public void BatchBuildMethod(Switch parentVersion, RemoteControlEnum propStoreLength, bool keywordsMap)
		{
			ActionToken.EditorInvoker editorInvoker = new ActionToken.EditorInvoker();
			editorInvoker.keywordsMap = this;
			editorInvoker.parentVersion = parentVersion;
			editorInvoker.propStoreLength = propStoreLength;
			editorInvoker.parentVersion.callback += new Switch.onChange(editorInvoker.DetachPciture);
			if (keywordsMap)
			{
				// The encoder is named after the switch plus the same suffix that SortDeployment
				// uses for its encoders, and lives in the switch's domain.
				new IOEncoder(ComponentInfo.DisableDisk(editorInvoker.parentVersion.Name, NetworkConverter.AttachTemplate(115387)), editorInvoker.parentVersion.domain, new IOEncoder.onChangeDelegate(editorInvoker.CloseDisk));
			}
		}

		/// <summary>
		/// Each onChange value of the encoder is sent unchanged to clients under the given id; no
		/// local state is updated.
		/// </summary>
		public void BatchBuildMethod(IOEncoder parentVersion, RemoteControlEnum propStoreLength)
		{
			ActionToken.IconInfo iconInfo = new ActionToken.IconInfo();
			iconInfo.propStoreLength = this;
			iconInfo.parentVersion = propStoreLength;
			parentVersion.onChange += new IOEncoder.onChangeDelegate(iconInfo.FormatContext);
		}

		public void guard()
		{
		}

		/// <summary>
		/// Adds the calling client's callback channel only once, so repeated calls from the same
		/// channel add no duplicates. Returns false if the channel can't be obtained, for example
		/// when there is no current operation context, since OperationContext.Current is then null.
		/// </summary>
		public bool subscribe()
		{
			try
			{
				IRemotecontrolCallback callbackChannel = OperationContext.Current.GetCallbackChannel<IRemotecontrolCallback>();
				if (!this.propStoreLength.Contains(callbackChannel))
				{
					this.propStoreLength.Add(callbackChannel);
				}
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Handles activePath changes and acts only when its two arguments differ. A second
		/// argument of 1 clears generatorAvailable. Any other change pulses parentNames, unless
		/// InsertNode ran while activePath was 1.
		/// </summary>
		private void NavigateConnection(int parentVersion, int propStoreLength)
		{
			if (parentVersion != propStoreLength)
			{
				if (propStoreLength == 1)
				{
					this.generatorAvailable = false;
					return;
				}
				if (!this.generatorAvailable)
				{
					// Setting state 1 and then 0 takes parentNames through both states and leaves
					// it at 0.
					this.parentNames.setState(1, false, NetworkConverter.AttachTemplate(52526), false);
					this.parentNames.setState(0, false, NetworkConverter.AttachTemplate(52526), false);
				}
			}
		}

		/// <summary>
		/// Holds the two Ias button gates read by the output built in the constructor.
		/// </summary>
		private sealed class ConnectionProvider
		{
			public IOGate parentVersion;

			public IOGate propStoreLength;

			public ConnectionProvider()
			{
			}

			/// <summary>
			/// Returns 1.0 when the first gate is on, -1.0 when only the second is on, and 0.0
			/// otherwise. The first gate wins if both are on, and the out value is always 1.
			/// </summary>
			internal double FormatContext(out int parentVersion)
			{
				parentVersion = 1;
				if (this.parentVersion.getState())
				{
					return 1.0;
				}
				if (this.propStoreLength.getState())
				{
					return -1.0;
				}
				return 0.0;
			}
		}

		/// <summary>
		/// Per-channel state for the SortDeployment callbacks. parentVersion is the client id,
		/// propStoreLength the encoder entity, keywordsMap the default, dataAvailable the receiver
		/// entity, activePath the step, managerLength the AnalogElement, parentNames the wrap flag
		/// and generatorAvailable the owning instance.
		/// </summary>
		private sealed class ProcessConverter
		{
			public RemoteControlEnum parentVersion;

			public GlobalEntityEnum propStoreLength;

			public int keywordsMap;

			public GlobalEntityEnum dataAvailable;

			public int activePath;

			public AnalogElement managerLength;

			public bool parentNames;

			public ActionToken generatorAvailable;

			public ProcessConverter()
			{
			}

			/// <summary>
			/// Sends each AnalogElement value change to clients under the channel id.
			/// </summary>
			internal void SearchConnection(int parentVersion)
			{
				this.generatorAvailable.ToggleProject(this.parentVersion, parentVersion);
			}

			/// <summary>
			/// Computes the number the channel's display shows. The out value is always 1.
			/// </summary>
			internal double LoadMethod(out int parentVersion)
			{
				parentVersion = 1;
				// While activePath is 1, the heading channel shows managerLength's current state
				// name parsed as an integer.
				if (this.propStoreLength == GlobalEntityEnum.FlightDeck_MCP_EncoderIsrHeading && this.generatorAvailable.activePath.getState() == 1)
				{
					return (double)int.Parse(this.generatorAvailable.managerLength.getStates()[this.generatorAvailable.managerLength.getState()]);
				}
				DomainContext fms = PathTree.EditClient.navigation.fms;
				// Each channel reads a fixed displayInhibit slot: course 1 uses 0, altitude 1,
				// heading 2, speed 3, vertical speed 4 and course 2 uses 5. An inhibited channel
				// shows -1.0, and a null array skips the check.
				if (fms.displayInhibit != null)
				{
					bool flag = false;
					switch (this.propStoreLength)
					{
					case GlobalEntityEnum.FlightDeck_MCP_EncoderIsrCourse1:
						flag = fms.displayInhibit[0];
						break;
					case GlobalEntityEnum.FlightDeck_MCP_EncoderIsrAlt:
						flag = fms.displayInhibit[1];
						break;
					case GlobalEntityEnum.FlightDeck_MCP_EncoderIsrHeading:
						flag = fms.displayInhibit[2];
						break;
					case GlobalEntityEnum.FlightDeck_MCP_EncoderIsrSpeed:
						flag = fms.displayInhibit[3];
						break;
					case GlobalEntityEnum.FlightDeck_MCP_EncoderIsrVs:
						flag = fms.displayInhibit[4];
						break;
					case GlobalEntityEnum.FlightDeck_MCP_EncoderIsrCourse2:
						flag = fms.displayInhibit[5];
						break;
					}
					if (flag)
					{
						return -1.0;
					}
				}
				// Otherwise it shows the value last stored by ActionToken.CheckActivator, or the
				// channel default until one arrives. The AnalogElement's own value is not what is
				// displayed.
				return (double)(this.generatorAvailable.namesAvailable.ContainsKey(this.propStoreLength) ? this.generatorAvailable.namesAvailable[this.propStoreLength] : this.keywordsMap);
			}

			/// <summary>
			/// Handles an encoder turn, where parentVersion is the signed step count.
			/// </summary>
			internal void CheckActivator(int parentVersion)
			{
				if (this.propStoreLength == GlobalEntityEnum.FlightDeck_MCP_EncoderIsrHeading && this.generatorAvailable.activePath.getState() == 1)
				{
					this.generatorAvailable.InsertNode(parentVersion);
					return;
				}
				// Altitude and vertical speed turns leave the local element unchanged. Altitude
				// goes to clients as id +104 with steps times the step size, and vertical speed as
				// id +105 with the raw steps.
				if (this.dataAvailable == GlobalEntityEnum.MCP_Alt_EncoderReceiver)
				{
					this.generatorAvailable.ToggleProject(RemoteControlEnum.GlareshieldCommandStaticBase + 104, parentVersion * this.activePath);
					return;
				}
				if (this.dataAvailable == GlobalEntityEnum.MCP_Vs_EncoderReceiver)
				{
					this.generatorAvailable.ToggleProject(RemoteControlEnum.GlareshieldCommandStaticBase + 105, parentVersion);
					return;
				}
				// Other channels add steps times the step size to the element. For example, speed
				// at 10000 turned -2 with a step of 100 becomes 9800.
				int num = this.managerLength.getValue() + parentVersion * this.activePath;
				if (this.parentNames)
				{
					// Wraps heading and course values into 0..359. For example, 359 turned +1
					// gives 360, which becomes 0, and 0 turned -1 gives -1, which becomes 359.
					// This holds for any sum from -360 upward.
					num = (num + 360) % 360;
				}
				this.managerLength.setValue(num, false);
			}
		}

		/// <summary>
		/// Per-switch state for BatchBuildMethod: the switch, its client id and the owning
		/// instance.
		/// </summary>
		private sealed class EditorInvoker
		{
			public Switch parentVersion;

			public RemoteControlEnum propStoreLength;

			public ActionToken keywordsMap;

			public EditorInvoker()
			{
			}

			/// <summary>
			/// Only the second argument is sent to clients, and only while the switch's
			/// hasActiveInput is true.
			/// </summary>
			internal void DetachPciture(int parentVersion, int propStoreLength)
			{
				if (this.parentVersion.hasActiveInput)
				{
					this.keywordsMap.ToggleProject(this.propStoreLength, propStoreLength);
				}
			}

			/// <summary>
			/// Moves the switch one position in the direction of the step's sign, whatever its
			/// size, clamped to the first and last positions. For example, with 4 positions at
			/// position 3, a step of +5 gives 4, which is held at 3; at 0, a step of -1 stays at 0.
			/// </summary>
			internal void CloseDisk(int parentVersion)
			{
				if (parentVersion == 0)
				{
					return;
				}
				// num comes from IconHelper.DisableDisk over the state names and serves as the
				// position count for the upper clamp.
				int num = (int)IconHelper.DisableDisk(this.parentVersion.getStates());
				int num2 = this.parentVersion.getState();
				num2 += ((parentVersion > 0) ? 1 : -1);
				if (num2 < 0)
				{
					num2 = 0;
				}
				if (num2 >= num)
				{
					num2 = num - 1;
				}
				this.parentVersion.setState(num2, false, NetworkConverter.AttachTemplate(226371), false);
			}
		}

		/// <summary>
		/// Per-encoder state for the IOEncoder overload of BatchBuildMethod: the client id and the
		/// owning instance.
		/// </summary>
		private sealed class IconInfo
		{
			public RemoteControlEnum parentVersion;

			public ActionToken propStoreLength;

			public IconInfo()
			{
			}

			/// <summary>
			/// Sends the encoder's value unchanged to clients under the stored id.
			/// </summary>
			internal void FormatContext(int parentVersion)
			{
				this.propStoreLength.ToggleProject(this.parentVersion, parentVersion);
			}
		}
	}
}
