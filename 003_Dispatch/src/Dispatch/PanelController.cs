/*
 * Connects a menu panel to an interfaceIT controller board through native calls into
 * interfaceITAPI.dll, most of which take a session handle as their first argument. The constructor
 * hooks five panel events and builds a table from switch numbers to CDU keys. It then stores the
 * two native callback delegates in fields, reads the device list and publishes itself in a static
 * field. Only after that does it initialize the board, enable device-change notification and start
 * a background polling thread. The native side reports switch and device events back through the
 * stored delegates.
 */
using Dispatch;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Dispatch
{
	internal partial class PanelController
	{
		/// <summary>
		/// Native callback for switch events, taking a session, a switch number and a direction. It
		/// is declared StdCall while the imports use Cdecl, so each convention must match what the
		/// DLL expects for that particular pointer or call.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]
		private delegate bool SwitchCallback(int session, int switchNumber, int direction);

		/// <summary>
		/// Each value is a single distinct bit (bit 16, 17 and 18), so several can be combined in
		/// one int and each tested with a bitwise AND.
		/// </summary>
		private enum BoardFeature
		{
			INTERFACEIT_FEATURE_SPECIAL_BRIGHTNESS = 65536,
			INTERFACEIT_FEATURE_SPECIAL_ANALOG_INPUT = 131072,
			INTERFACEIT_FEATURE_SPECIAL_ANALOG16_INPUT = 262144
		}

		/// <summary>
		/// Values are explicit and do not follow declaration order (MSG is 3, FAIL is 4), so code
		/// must rely on the numbers and not on member positions.
		/// </summary>
		private enum PanelCommand
		{
			EXEC = 1,
			CALL = 2,
			FAIL = 4,
			MSG = 3,
			LCDPower = 254,
			BackLight = 253
		}

		/// <summary>
		/// Native callback that receives a single action code when device-change notification is
		/// enabled.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.StdCall)]
		private delegate bool DeviceChangeCallback(int action);

		/// <summary>
		/// Holds the delegate for as long as this object lives, so the garbage collector cannot
		/// reclaim it while native code still holds a function pointer to it.
		/// </summary>
		private SwitchCallback switchCallback;

		private DeviceChangeCallback deviceChangeCallback;

		/// <summary>
		/// Set near the end of the constructor, so the most recently constructed controller is the
		/// one stored here.
		/// </summary>
		private static PanelController instance;

		/// <summary>
		/// Filled once by GetDeviceList during construction, before the board is initialized.
		/// </summary>
		private string[] deviceList;

		private MenuPanel menuPanel;

		private bool connected;

		/// <summary>
		/// Session handle passed to the per-board imports; it starts at -1 rather than 0 before any
		/// handle is stored.
		/// </summary>
		private int session = -1;

		/// <summary>
		/// Maps a switch number to the CDU key it stands for. It is filled in the constructor, and
		/// any number without an entry has no key.
		/// </summary>
		private Dictionary<int, ObdeTro.CDUKey> keyMap = new Dictionary<int, ObdeTro.CDUKey>();

		/// <summary>
		/// Matches the ref parameter of interfaceIT_GetBoardInfo, so the native call can fill it in
		/// place.
		/// </summary>
		private BoardCaps boardCaps;

		/// <summary>
		/// Int-keyed bool table, empty at construction.
		/// </summary>
		private Dictionary<int, bool> switchStates = new Dictionary<int, bool>();

		/// <summary>
		/// The caller supplies the StringBuilder as an output buffer and passes its size by ref, so
		/// the native side knows how many characters it may write.
		/// </summary>
		[DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int interfaceIT_GetAPIVersion([Out] StringBuilder version, ref int size);

		[DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int interfaceIT_OpenControllers();

		[DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int interfaceIT_CloseControllers();

		/// <summary>
		/// Returns the device list as raw bytes in a caller-sized buffer whose length is passed by
		/// ref, filtered by the type string.
		/// </summary>
		[DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int interfaceIT_GetDeviceList(byte[] buffer, ref int size, string type);

		/// <summary>
		/// Writes the new session handle through phSession, which is why it is taken by ref.
		/// </summary>
		[DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int interfaceIT_Bind(string pController, ref int phSession);

		[DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int interfaceIT_UnBind(int phSession);

		[DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int interfaceIT_GetBoardInfo(int Session, ref BoardCaps caps);

		[DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int interfaceIT_LED_Enable(int hSessiono, bool bEnable);

		[DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int interfaceIT_LED_Set(int hSession, int nLED, bool bOn);

		[DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int interfaceIT_Switch_Get_State(int hSession, int nSwitch, ref int pnState);

		/// <summary>
		/// The pProc delegate must stay referenced for as long as the callback is enabled, which is
		/// what the switchCallback field provides.
		/// </summary>
		[DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int interfaceIT_Switch_Enable_Callback(int hSession, bool bEnable, SwitchCallback pProc);

		[DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int interfaceIT_Enable_DeviceChange_Notification_Callback(bool bEnable, DeviceChangeCallback pProc);

		[DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int interfaceIT_Dataline_Enable(int hSession, bool bEnable);

		[DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int interfaceIT_Dataline_Set(int hSession, int nDataline, bool bOn);

		[DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int interfaceIT_7Segment_Display(int hSession, string pszData, int nStart);

		[DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int interfaceIT_7Segment_Enable(int hSession, bool bEnable);

		[DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int interfaceIT_Brightness_Enable(int hSession, bool enable);

		[DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int interfaceIT_Analog_Enable(int hSession, bool enable);

		[DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int interfaceIT_Brightness_Set(int hSession, int nBrightness);

		/// <summary>
		/// Returns the reading through an out int; the second argument is passed as a plain int.
		/// </summary>
		[DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int interfaceIT_Analog_GetValue(int hSession, int reserved, out int value);

		[DllImport("interfaceITAPI.dll", CallingConvention = CallingConvention.Cdecl)]
		private static extern int interfaceIT_SetBoardOptions(int hSession, int dwOptions);

		public PanelController(MenuPanel panel)
		{
			this.menuPanel = panel;
			panel.Changed += OnPanelChanged;
			panel.Scrolled += OnPanelScrolled;
			panel.Refreshed += OnPanelRefreshed;
			panel.Selected += OnPanelSelected;
			panel.Loaded += OnPanelLoaded;
			// Switch numbers 1 to 56 always get an entry, except 24. Letters and digits appear in
			// descending runs, for example 9 to 13 map to E, D, C, B, A. Dictionary.Add throws on
			// a repeated key, so each number may appear only once.
			keyMap.Add(1, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.EXEC));
			keyMap.Add(2, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.PROG));
			keyMap.Add(3, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.HOLD));
			keyMap.Add(4, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.CRZ));
			keyMap.Add(5, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.DEP_ARR));
			keyMap.Add(6, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.LEGS));
			keyMap.Add(7, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.MENU));
			keyMap.Add(8, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.CLB));
			keyMap.Add(9, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'E'));
			keyMap.Add(10, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'D'));
			keyMap.Add(11, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'C'));
			keyMap.Add(12, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'B'));
			keyMap.Add(13, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'A'));
			keyMap.Add(14, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.FIX));
			keyMap.Add(15, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.N1));
			keyMap.Add(16, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.RTE));
			keyMap.Add(17, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'J'));
			keyMap.Add(18, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'I'));
			keyMap.Add(19, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'H'));
			keyMap.Add(20, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'G'));
			keyMap.Add(21, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'F'));
			keyMap.Add(22, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NEXT));
			keyMap.Add(23, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.PREV));
			keyMap.Add(25, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'O'));
			keyMap.Add(26, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'N'));
			keyMap.Add(27, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'M'));
			keyMap.Add(28, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'L'));
			keyMap.Add(29, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'K'));
			keyMap.Add(30, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, '3'));
			keyMap.Add(31, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, '2'));
			keyMap.Add(32, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, '1'));
			keyMap.Add(33, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'T'));
			keyMap.Add(34, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'S'));
			keyMap.Add(35, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'R'));
			keyMap.Add(36, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'Q'));
			keyMap.Add(37, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'P'));
			keyMap.Add(38, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, '6'));
			keyMap.Add(39, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, '5'));
			keyMap.Add(40, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, '4'));
			keyMap.Add(41, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'Y'));
			keyMap.Add(42, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'X'));
			keyMap.Add(43, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'W'));
			keyMap.Add(44, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'V'));
			keyMap.Add(45, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'U'));
			keyMap.Add(46, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, '9'));
			keyMap.Add(47, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, '8'));
			keyMap.Add(48, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, '7'));
			keyMap.Add(49, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.CLEAR));
			keyMap.Add(50, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, '/'));
			keyMap.Add(51, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.DEL));
			keyMap.Add(52, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, ' '));
			keyMap.Add(53, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, 'Z'));
			keyMap.Add(54, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, '-'));
			keyMap.Add(55, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, '0'));
			keyMap.Add(56, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.NormalKey, '.'));
			// When KeyboardLayout is 1, switches 57 to 70 get no entry at all, so those numbers
			// map to no key in that layout.
			if (CduForm.Display.Settings.KeyboardLayout != 1)
			{
				keyMap.Add(57, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.LSK1));
				keyMap.Add(58, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.LSK2));
				keyMap.Add(59, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.LSK3));
				keyMap.Add(60, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.LSK4));
				keyMap.Add(61, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.LSK5));
				keyMap.Add(62, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.LSK6));
				keyMap.Add(63, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.INIT_REF));
				keyMap.Add(64, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.RSK1));
				keyMap.Add(65, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.RSK2));
				keyMap.Add(66, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.RSK3));
				keyMap.Add(67, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.RSK4));
				keyMap.Add(68, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.RSK5));
				keyMap.Add(69, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.RSK6));
				keyMap.Add(70, new ObdeTro.CDUKey(ObdeTro.CDUKey.CDUKeyEnum.DES));
			}
			// Both delegates are stored in fields before any native registration, so the pointers
			// handed to the DLL come from objects that outlive the call.
			switchCallback = OnSwitchCallback;
			deviceChangeCallback = OnDeviceChange;
			// The device list is read before InitializeBoard, so it is already populated when the
			// board is set up.
			deviceList = GetDeviceList();
			// The static reference is published before the board is initialized and before
			// device-change notification is enabled, so it is already set when either step runs.
			instance = this;
			InitializeBoard();
			// Notification is enabled only after board initialization, and it passes the
			// field-held delegate rather than a temporary one.
			interfaceIT_Enable_DeviceChange_Notification_Callback(bEnable: true, deviceChangeCallback);
			// IsBackground lets the process exit without waiting for this polling thread to
			// finish.
			new Thread(PollLoop)
			{
				IsBackground = true
			}.Start();
		}
	}
}
