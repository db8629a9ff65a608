/*
 * Holds a client that connects to a server whose host and port come from the settings, relays
 * events from two menu panels to handlers by panel index, and keeps a table mapping integer key
 * codes to CDUKey values. The constructor wires the panel events and fills the table before it
 * starts a background receive thread. It can then block until that thread reports a connection or
 * a failure. Multi-byte integers read from the stream are converted from network to host byte
 * order. The static Instance is set only at the end of the constructor, so it stays null during
 * any wait.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ObdeTro;

namespace Dispatch
{
	internal partial class CduRemoteClient
	{
		private string serverip;

		private int serverport;

		private Thread thread;

		private Thread serverThread;

		private TcpClient _client;

		private BinaryReader reader;

		private BinaryWriter writer;

		/// <summary>
		/// Holds the most recently constructed client; each new construction replaces it.
		/// </summary>
		private static CduRemoteClient _instance;

		internal bool isRunning;

		private bool connected;

		internal bool connectFailed;

		private MenuPanel[] _modules;

		/// <summary>
		/// Backing delegate for StatusChanged, whose add and remove accessors go through
		/// AddStatusChanged and RemoveStatusChanged.
		/// </summary>
		private CduRemoteClient.StatusChangedHandler statusChanged;

		internal static CduRemoteClient Instance
		{
			get
			{
				return _instance;
			}
		}

		public bool IsConnected
		{
			get
			{
				return connected;
			}
			// Routes through SetConnected, so even the constructor's initial false passes through
			// that method.
			private set
			{
				SetConnected(value);
			}
		}

		public event CduRemoteClient.StatusChangedHandler StatusChanged
		{
			add
			{
				AddStatusChanged(value);
			}
			remove
			{
				RemoveStatusChanged(value);
			}
		}

		/// <summary>
		/// Codes 128 to 155 map to command and line select keys, with no entry for 133; printable
		/// keys map to their own character codes.
		/// </summary>
		private Dictionary<int, CDUKey> KeyMap = new Dictionary<int, CDUKey>();

		private List<byte> _bytes = new List<byte>();

		private string ESC = "\u001b[";

		private string Reverse = "\u001b[37;51m";

		private string Reset = "\u001b[50m";

		private string ClearDispMode = "\u001b[2J";

		private string Color_Green = "\u001b[32m";

		private string Color_White = "\u001b[37m";

		private string BGColor_Cyan = "\u001b[36m";

		private string BGColor_Magenta = "\u001b[35m";

		private string BGColor_White = "\u001b[38m";

		private string BGColor_VCyan = "\u001b[36m";

		private string Color_Yellow = "\u001b[33m";

		private string Color_VWhite = "\u001b[37m";

		/// <summary>
		/// Modules must have at least two entries, since indexes 0 and 1 are used directly. Label
		/// is used as the server host and Index as the port.
		/// </summary>
		internal CduRemoteClient(ConnectionSettings settings, MenuPanel[] Modules, bool bWaitForProSim)
		{
			serverip = settings.Label;
			serverport = settings.Index;
			IsConnected = false;
			_modules = Modules;
			Modules[0].Scrolled += Module0_Scrolled;
			Modules[1].Scrolled += Module1_Scrolled;
			Modules[0].Closed += Module0_Closed;
			Modules[1].Closed += Module1_Closed;
			Modules[0].Opened += Module0_Opened;
			Modules[1].Opened += Module1_Opened;
			Modules[0].Changed += Module0_Changed;
			Modules[1].Changed += Module1_Changed;
			Modules[0].Refreshed += Module0_Refreshed;
			Modules[1].Refreshed += Module1_Refreshed;
			Modules[0].ScreenChanged += Module0_ScreenChanged;
			Modules[1].ScreenChanged += Module1_ScreenChanged;

			KeyMap[128] = new CDUKey(CDUKey.CDUKeyEnum.INIT_REF);
			KeyMap[129] = new CDUKey(CDUKey.CDUKeyEnum.RTE);
			KeyMap[130] = new CDUKey(CDUKey.CDUKeyEnum.CLB);
			KeyMap[131] = new CDUKey(CDUKey.CDUKeyEnum.CRZ);
			KeyMap[132] = new CDUKey(CDUKey.CDUKeyEnum.DES);
			KeyMap[134] = new CDUKey(CDUKey.CDUKeyEnum.MENU);
			KeyMap[135] = new CDUKey(CDUKey.CDUKeyEnum.LEGS);
			KeyMap[136] = new CDUKey(CDUKey.CDUKeyEnum.DEP_ARR);
			KeyMap[137] = new CDUKey(CDUKey.CDUKeyEnum.HOLD);
			KeyMap[138] = new CDUKey(CDUKey.CDUKeyEnum.PROG);
			KeyMap[139] = new CDUKey(CDUKey.CDUKeyEnum.EXEC);
			KeyMap[140] = new CDUKey(CDUKey.CDUKeyEnum.N1);
			KeyMap[141] = new CDUKey(CDUKey.CDUKeyEnum.FIX);
			KeyMap[142] = new CDUKey(CDUKey.CDUKeyEnum.PREV);
			KeyMap[143] = new CDUKey(CDUKey.CDUKeyEnum.NEXT);
			KeyMap[144] = new CDUKey(CDUKey.CDUKeyEnum.LSK1);
			KeyMap[145] = new CDUKey(CDUKey.CDUKeyEnum.LSK2);
			KeyMap[146] = new CDUKey(CDUKey.CDUKeyEnum.LSK3);
			KeyMap[147] = new CDUKey(CDUKey.CDUKeyEnum.LSK4);
			KeyMap[148] = new CDUKey(CDUKey.CDUKeyEnum.LSK5);
			KeyMap[149] = new CDUKey(CDUKey.CDUKeyEnum.LSK6);
			KeyMap[150] = new CDUKey(CDUKey.CDUKeyEnum.RSK1);
			KeyMap[151] = new CDUKey(CDUKey.CDUKeyEnum.RSK2);
			KeyMap[152] = new CDUKey(CDUKey.CDUKeyEnum.RSK3);
			KeyMap[153] = new CDUKey(CDUKey.CDUKeyEnum.RSK4);
			KeyMap[154] = new CDUKey(CDUKey.CDUKeyEnum.RSK5);
			KeyMap[155] = new CDUKey(CDUKey.CDUKeyEnum.RSK6);

			// Maps codes 65 to 90 to 'A' to 'Z'; for example, i = 25 gives code 90 and 'Z'.
			for (int i = 0; i < 26; i++)
			{
				KeyMap[65 + i] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, (char)(65 + i));
			}
			// Nine passes map codes 49 to 57 to '1' to '9'; '0' at 48 is added separately below.
			for (int i = 0; i < 9; i++)
			{
				KeyMap[49 + i] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, (char)(49 + i));
			}
			KeyMap[32] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, ' ');
			KeyMap[46] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '.');
			KeyMap[48] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '0');
			KeyMap[10] = new CDUKey(CDUKey.CDUKeyEnum.DEL);
			KeyMap[43] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '-');
			KeyMap[47] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '/');
			KeyMap[9] = new CDUKey(CDUKey.CDUKeyEnum.CLEAR);
			// The table is complete before this thread starts, and IsBackground means the thread
			// does not keep the process alive on exit.
			serverThread = new Thread(RunReceiveLoop);
			serverThread.IsBackground = true;
			serverThread.Start();
			if (bWaitForProSim)
			{
				// Checks every 100 ms with no timeout, so it returns only once the receive thread
				// sets connected or connectFailed.
				while (!IsConnected && !connectFailed)
				{
					Thread.Sleep(100);
				}
			}
			// Assigned after any wait, so Instance reads null while the constructor is still
			// blocked.
			_instance = this;
		}

		internal void PollConnectionState()
		{
			bool state = IsConnected;
		}

		/// <summary>
		/// reader must be set before this is called. Two big-endian bytes 0x01 0x02 give 258.
		/// </summary>
		private short ReadInt16()
		{
			return IPAddress.NetworkToHostOrder(reader.ReadInt16());
		}

		private ushort ReadUInt16()
		{
			// The cast keeps the bits, so a stream value read as -1 becomes 65535.
			return (ushort)ReadInt16();
		}

		private uint ReadUInt32()
		{
			// Same reinterpretation at 32 bits: -1 becomes 4294967295.
			return (uint)ReadInt32();
		}

		private int ReadInt32()
		{
			return IPAddress.NetworkToHostOrder(reader.ReadInt32());
		}

		/// <summary>
		/// Each handler pair differs only in the panel index it passes on, 0 or 1.
		/// </summary>
		private void Module0_Scrolled()
		{
			NotifyKeyPressed(0);
		}

		private void Module1_Scrolled()
		{
			NotifyKeyPressed(1);
		}

		private void Module0_Closed()
		{
			SetLedState(0);
		}

		private void Module1_Closed()
		{
			SetLedState(1);
		}

		private void Module0_Opened()
		{
			SetBrightness(0);
		}

		private void Module1_Opened()
		{
			SetBrightness(1);
		}

		private void Module0_Changed()
		{
			SetCursor(0);
		}

		private void Module1_Changed()
		{
			SetCursor(1);
		}

		private void Module0_Refreshed()
		{
			SetAnnunciator(0);
		}

		private void Module1_Refreshed()
		{
			SetAnnunciator(1);
		}

		private void Module0_ScreenChanged()
		{
			SetScreen(0);
		}

		private void Module1_ScreenChanged()
		{
			SetScreen(1);
		}

		private enum DeviceMessage
		{
			CaptCDU = 1354760192,
			FocusCdu = 1355808768,
			keyboard = 24577,
			EXEC = 533253,
			FAIL = 532993,
			MSG = 532740,
			power = 561153,
			screen = 537345
		}

		/// <summary>
		/// Takes no arguments, so subscribers must read any state, such as IsConnected, themselves.
		/// </summary>
		public delegate void StatusChangedHandler();

		private enum ObjectOperation
		{
			RegisterForInput = 257,
			RegisterForConnect = 259,
			QueryAirplane = 770,
			GetObjectValue = 3,
			SetObjectValue = 1,
			SetDisplay = 2,
			InputEvent = 129,
			DeviceConnect = 385,
			DeviceDisconnect = 386,
			AddVirtualObject = 1027
		}
	}
}
