/*
 * Links a menu panel to a CDU reached over TCP. The constructor stores the host name and panel,
 * starts a background thread running ReceiveLoop, then subscribes to the panel's events so that
 * opening, closing and every content change reach this class's handlers. A static table turns
 * short string codes into CDUKey values, and a 14-entry array holds screen lines.
 */
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using ObdeTro;

namespace Dispatch
{
	internal partial class CduNetworkClient
	{
		private Thread receiveThread;

		private MenuPanel menuPanel;

		private string host;

		private TcpClient client;

		private bool connected;

		private bool menuOpen;

		private bool redrawRequested;

		private bool execLit;

		private bool messageLit;

		private bool stopRequested;

		private StreamWriter writer;

		/// <summary>
		/// Array entries start as null; nothing in the constructor fills them.
		/// </summary>
		private string[] screenLines = new string[14];

		public CduNetworkClient(string hostName, MenuPanel panel)
		{
			menuPanel = panel;
			host = hostName;
			receiveThread = new Thread(ReceiveLoop);
			// As a background thread it does not keep the process running once all foreground
			// threads have ended.
			receiveThread.IsBackground = true;
			receiveThread.Start();
			panel.Closed += OnMenuClosed;
			// Scroll, change, refresh, load and selection events all go to the same OnMenuChanged
			// handler.
			panel.Scrolled += OnMenuChanged;
			panel.Changed += OnMenuChanged;
			panel.Refreshed += OnMenuChanged;
			panel.Loaded += OnMenuChanged;
			panel.Selected += OnMenuChanged;
			panel.Opened += OnMenuOpened;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnMenuOpened()
		{
			// Opening the menu takes the same path as closing it.
			OnMenuClosed();
		}

		/// <summary>
		/// Lookups are case-sensitive under the default comparer. Letters a to f give LSK1 to LSK6
		/// and g to l give RSK1 to RSK6; SPC yields a space character and + yields a minus
		/// character, while the other codes name function keys.
		/// </summary>
		private static Dictionary<string, CDUKey> KeyMap = new Dictionary<string, CDUKey>
		{
			{
				"a",
				new CDUKey(CDUKey.CDUKeyEnum.LSK1)
			},
			{
				"b",
				new CDUKey(CDUKey.CDUKeyEnum.LSK2)
			},
			{
				"c",
				new CDUKey(CDUKey.CDUKeyEnum.LSK3)
			},
			{
				"d",
				new CDUKey(CDUKey.CDUKeyEnum.LSK4)
			},
			{
				"e",
				new CDUKey(CDUKey.CDUKeyEnum.LSK5)
			},
			{
				"f",
				new CDUKey(CDUKey.CDUKeyEnum.LSK6)
			},
			{
				"g",
				new CDUKey(CDUKey.CDUKeyEnum.RSK1)
			},
			{
				"h",
				new CDUKey(CDUKey.CDUKeyEnum.RSK2)
			},
			{
				"i",
				new CDUKey(CDUKey.CDUKeyEnum.RSK3)
			},
			{
				"j",
				new CDUKey(CDUKey.CDUKeyEnum.RSK4)
			},
			{
				"k",
				new CDUKey(CDUKey.CDUKeyEnum.RSK5)
			},
			{
				"l",
				new CDUKey(CDUKey.CDUKeyEnum.RSK6)
			},
			{
				"REF",
				new CDUKey(CDUKey.CDUKeyEnum.INIT_REF)
			},
			{
				"RTE",
				new CDUKey(CDUKey.CDUKeyEnum.RTE)
			},
			{
				"CLB",
				new CDUKey(CDUKey.CDUKeyEnum.CLB)
			},
			{
				"CRZ",
				new CDUKey(CDUKey.CDUKeyEnum.CRZ)
			},
			{
				"DES",
				new CDUKey(CDUKey.CDUKeyEnum.DES)
			},
			{
				"MNU",
				new CDUKey(CDUKey.CDUKeyEnum.MENU)
			},
			{
				"LEG",
				new CDUKey(CDUKey.CDUKeyEnum.LEGS)
			},
			{
				"DEP",
				new CDUKey(CDUKey.CDUKeyEnum.DEP_ARR)
			},
			{
				"HLD",
				new CDUKey(CDUKey.CDUKeyEnum.HOLD)
			},
			{
				"PRG",
				new CDUKey(CDUKey.CDUKeyEnum.PROG)
			},
			{
				"LIM",
				new CDUKey(CDUKey.CDUKeyEnum.N1)
			},
			{
				"FIX",
				new CDUKey(CDUKey.CDUKeyEnum.FIX)
			},
			{
				"PRV",
				new CDUKey(CDUKey.CDUKeyEnum.PREV)
			},
			{
				"NXT",
				new CDUKey(CDUKey.CDUKeyEnum.NEXT)
			},
			{
				"EXE",
				new CDUKey(CDUKey.CDUKeyEnum.EXEC)
			},
			{
				"SPC",
				new CDUKey(CDUKey.CDUKeyEnum.NormalKey, ' ')
			},
			{
				"DEL",
				new CDUKey(CDUKey.CDUKeyEnum.DEL)
			},
			{
				"CLR",
				new CDUKey(CDUKey.CDUKeyEnum.CLEAR)
			},
			{
				"+",
				new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '-')
			}
		};
	}
}
