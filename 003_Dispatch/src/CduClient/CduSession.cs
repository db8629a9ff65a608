/*
 * Sets up a session that ties a MenuPanel device to a TCP client. A shared static table, built
 * once, maps integer codes to CDUKey values. The constructor copies the category and timeout from
 * the settings and subscribes the session's handlers to the device's events. It then starts a
 * background thread running ReceiveLoop. The color and format code strings are kept as
 * per-instance fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using ObdeTro;

namespace CduClient
{
	internal partial class CduSession
	{
		private string category;

		private int timeout;

		private Thread clientThread;

		private Thread listenerThread;

		private TcpClient client;

		private StreamWriter writer;

		private MenuPanel device;

		private bool isReady;

		private bool isConnected;

		private int state;

		/// <summary>
		/// Static, so every session shares one table. It is filled once, in the static constructor,
		/// before any instance exists.
		/// </summary>
		private static Dictionary<int, CDUKey> keyMap;

		public bool IsReady
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isReady;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				isReady = value;
			}
		}

		/// <summary>
		/// The explicit entries come first. The loops below then add letters and digits under their
		/// character codes.
		/// </summary>
		static CduSession()
		{
			keyMap = new Dictionary<int, CDUKey>
			{
				{ 9, new CDUKey(CDUKey.CDUKeyEnum.CLEAR) },
				{ 10, new CDUKey(CDUKey.CDUKeyEnum.DEL) },
				{ 32, new CDUKey(CDUKey.CDUKeyEnum.NormalKey, ' ') },
				{ 43, new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '-') },
				{ 46, new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '.') },
				{ 47, new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '/') },
				{ 128, new CDUKey(CDUKey.CDUKeyEnum.INIT_REF) },
				{ 129, new CDUKey(CDUKey.CDUKeyEnum.RTE) },
				{ 130, new CDUKey(CDUKey.CDUKeyEnum.CLB) },
				{ 131, new CDUKey(CDUKey.CDUKeyEnum.CRZ) },
				{ 132, new CDUKey(CDUKey.CDUKeyEnum.DES) },
				{ 134, new CDUKey(CDUKey.CDUKeyEnum.MENU) },
				{ 135, new CDUKey(CDUKey.CDUKeyEnum.LEGS) },
				{ 136, new CDUKey(CDUKey.CDUKeyEnum.DEP_ARR) },
				{ 137, new CDUKey(CDUKey.CDUKeyEnum.HOLD) },
				{ 138, new CDUKey(CDUKey.CDUKeyEnum.PROG) },
				{ 139, new CDUKey(CDUKey.CDUKeyEnum.EXEC) },
				{ 140, new CDUKey(CDUKey.CDUKeyEnum.N1) },
				{ 141, new CDUKey(CDUKey.CDUKeyEnum.FIX) },
				{ 142, new CDUKey(CDUKey.CDUKeyEnum.PREV) },
				{ 143, new CDUKey(CDUKey.CDUKeyEnum.NEXT) },
				{ 144, new CDUKey(CDUKey.CDUKeyEnum.LSK1) },
				{ 145, new CDUKey(CDUKey.CDUKeyEnum.LSK2) },
				{ 146, new CDUKey(CDUKey.CDUKeyEnum.LSK3) },
				{ 147, new CDUKey(CDUKey.CDUKeyEnum.LSK4) },
				{ 148, new CDUKey(CDUKey.CDUKeyEnum.LSK5) },
				{ 149, new CDUKey(CDUKey.CDUKeyEnum.LSK6) },
				{ 150, new CDUKey(CDUKey.CDUKeyEnum.RSK1) },
				{ 151, new CDUKey(CDUKey.CDUKeyEnum.RSK2) },
				{ 152, new CDUKey(CDUKey.CDUKeyEnum.RSK3) },
				{ 153, new CDUKey(CDUKey.CDUKeyEnum.RSK4) },
				{ 154, new CDUKey(CDUKey.CDUKeyEnum.RSK5) },
				{ 155, new CDUKey(CDUKey.CDUKeyEnum.RSK6) }
			};
			// Each char converts to its int code, so 'A' is stored under 65 and 'Z' under 90, and
			// the digit loop uses 48 to 57. Assigning through the indexer replaces any existing
			// entry instead of throwing.
			for (char letter = 'A'; letter <= 'Z'; letter++)
			{
				keyMap[letter] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, letter);
			}
			for (char c = '0'; c <= '9'; c++)
			{
				keyMap[c] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, c);
			}
		}

		internal CduSession(ConnectionSettings s, MenuPanel t)
		{
			category = s.Category;
			timeout = s.Timeout;
			device = t;
			IsReady = false;
			// Removal, error and stop all lead to the same EndSession handler.
			t.DeviceRemoved += EndSession;
			t.DeviceError += EndSession;
			t.DeviceStopped += EndSession;
			t.DisplayChanged += UpdateDisplay;
			t.DeviceChanged += HandleDeviceChange;
			t.ResetRequested += Reset;
			// The thread starts only after the fields and handlers are set, so ReceiveLoop sees
			// them in place. IsBackground lets the process exit without waiting for this thread.
			listenerThread = new Thread(ReceiveLoop);
			listenerThread.IsBackground = true;
			listenerThread.Start();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendReadTrigger()
		{
			Send("RdTr");
		}

		private List<char> keyBuffer = new List<char>();

		private string blueCode = "@b";

		private string smallCode = "@s";

		private string greenCode = "@g";

		private string whiteCode = "@w";

		private string cyanCode = "@c";

		private string magentaCode = "@m";

		private string redCode = "@r";

		private string clearCode = "@c";

		private string amberCode = "@a";

		private string inverseCode = "@i";

		private string normalCode = "@n";

		/// <summary>
		/// A dictionary keeps one timestamp for each key kind, and it starts empty.
		/// </summary>
		private Dictionary<CDUKey.CDUKeyEnum, DateTime> lastKeyPress = new Dictionary<CDUKey.CDUKeyEnum, DateTime>();
	}
}
