/*
 * Connects a MenuPanel to a keyed display link. The constructor copies the size and tooltip
 * settings, subscribes to the panel's Scrolled, Changed and Refreshed events, and fills a table
 * that turns integer key codes into CDUKey values. It then starts RunLoop on a background thread.
 * Connection state comes only from the client field, which is null while no TCP client is held;
 * the reader, writer and client fields are shared with the rest of this partial class.
 */
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using ObdeTro;

namespace Dispatch
{
	internal partial class CduLink
	{
		/// <summary>
		/// Takes the panel as the event source. After the event subscriptions the panel holds
		/// delegates to this instance, so it keeps the link reachable for as long as those handlers
		/// stay attached.
		/// </summary>
		internal CduLink(ConnectionSettings settings, MenuPanel panel)
		{
			this.tooltip = settings.Tooltip;
			this.width = settings.Width;
			this.height = settings.Height;
			this.menuPanel = panel;
			panel.Scrolled += this.OnScrolled;
			panel.Changed += this.OnChanged;
			panel.Refreshed += this.OnRefreshed;
			// Builds the code-to-key table. Codes are not in character order: code 7 gives '0' and
			// code 32 gives '1', so a lookup must go through this table and not through arithmetic
			// on the code.
			this.keyMap[7] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '0');
			this.keyMap[32] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '1');
			this.keyMap[31] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '2');
			this.keyMap[30] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '3');
			this.keyMap[24] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '4');
			this.keyMap[23] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '5');
			this.keyMap[22] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '6');
			this.keyMap[16] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '7');
			this.keyMap[15] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '8');
			this.keyMap[14] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '9');
			this.keyMap[8] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '.');
			this.keyMap[6] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '-');
			this.keyMap[61] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'A');
			this.keyMap[60] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'B');
			this.keyMap[59] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'C');
			this.keyMap[58] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'D');
			this.keyMap[57] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'E');
			this.keyMap[53] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'F');
			this.keyMap[52] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'G');
			this.keyMap[51] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'H');
			this.keyMap[50] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'I');
			this.keyMap[49] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'J');
			this.keyMap[29] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'K');
			this.keyMap[28] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'L');
			this.keyMap[27] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'M');
			this.keyMap[26] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'N');
			this.keyMap[25] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'O');
			this.keyMap[21] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'P');
			this.keyMap[20] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'Q');
			this.keyMap[19] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'R');
			this.keyMap[18] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'S');
			this.keyMap[17] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'T');
			this.keyMap[13] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'U');
			this.keyMap[12] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'V');
			this.keyMap[11] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'W');
			this.keyMap[10] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'X');
			this.keyMap[9] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'Y');
			this.keyMap[5] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, 'Z');
			this.keyMap[4] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, ' ');
			// DEL and CLEAR are built without a character, unlike the NormalKey entries above, so
			// whatever handles them must branch on the enum value and not on a character.
			this.keyMap[3] = new CDUKey(CDUKey.CDUKeyEnum.DEL);
			this.keyMap[2] = new CDUKey(CDUKey.CDUKeyEnum.NormalKey, '/');
			this.keyMap[1] = new CDUKey(CDUKey.CDUKeyEnum.CLEAR);
			// The line select codes are not evenly spaced. LSK1 to LSK5 step by 8 (56, 64, 72, 80,
			// 88), LSK6 is 87, and RSK1 to RSK5 count down from 86 to 82 while RSK6 is 74. Each
			// key needs its own entry.
			this.keyMap[56] = new CDUKey(CDUKey.CDUKeyEnum.LSK1);
			this.keyMap[64] = new CDUKey(CDUKey.CDUKeyEnum.LSK2);
			this.keyMap[72] = new CDUKey(CDUKey.CDUKeyEnum.LSK3);
			this.keyMap[80] = new CDUKey(CDUKey.CDUKeyEnum.LSK4);
			this.keyMap[88] = new CDUKey(CDUKey.CDUKeyEnum.LSK5);
			this.keyMap[87] = new CDUKey(CDUKey.CDUKeyEnum.LSK6);
			this.keyMap[86] = new CDUKey(CDUKey.CDUKeyEnum.RSK1);
			this.keyMap[85] = new CDUKey(CDUKey.CDUKeyEnum.RSK2);
			this.keyMap[84] = new CDUKey(CDUKey.CDUKeyEnum.RSK3);
			this.keyMap[83] = new CDUKey(CDUKey.CDUKeyEnum.RSK4);
			this.keyMap[82] = new CDUKey(CDUKey.CDUKeyEnum.RSK5);
			this.keyMap[74] = new CDUKey(CDUKey.CDUKeyEnum.RSK6);
			this.keyMap[79] = new CDUKey(CDUKey.CDUKeyEnum.INIT_REF);
			this.keyMap[78] = new CDUKey(CDUKey.CDUKeyEnum.RTE);
			this.keyMap[77] = new CDUKey(CDUKey.CDUKeyEnum.CLB);
			this.keyMap[76] = new CDUKey(CDUKey.CDUKeyEnum.CRZ);
			this.keyMap[75] = new CDUKey(CDUKey.CDUKeyEnum.DES);
			this.keyMap[71] = new CDUKey(CDUKey.CDUKeyEnum.MENU);
			this.keyMap[70] = new CDUKey(CDUKey.CDUKeyEnum.LEGS);
			this.keyMap[69] = new CDUKey(CDUKey.CDUKeyEnum.DEP_ARR);
			this.keyMap[68] = new CDUKey(CDUKey.CDUKeyEnum.HOLD);
			this.keyMap[67] = new CDUKey(CDUKey.CDUKeyEnum.PROG);
			this.keyMap[66] = new CDUKey(CDUKey.CDUKeyEnum.EXEC);
			this.keyMap[63] = new CDUKey(CDUKey.CDUKeyEnum.N1);
			this.keyMap[62] = new CDUKey(CDUKey.CDUKeyEnum.FIX);
			this.keyMap[55] = new CDUKey(CDUKey.CDUKeyEnum.PREV);
			this.keyMap[54] = new CDUKey(CDUKey.CDUKeyEnum.NEXT);
			// Started last, so the settings, the panel and the full key table are all assigned
			// before RunLoop runs. As a background thread it does not keep the process alive when
			// it exits.
			this.loopThread = new Thread(new ThreadStart(this.RunLoop));
			this.loopThread.IsBackground = true;
			this.loopThread.Start();
		}

		public bool IsConnected
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// True whenever a client object is held. The socket's own state is not checked, so
				// a client whose connection has dropped still counts as connected until the field
				// is cleared.
				return this.client != null;
			}
		}

		/// <summary>
		/// Returns the same value as IsConnected. The NoInlining attribute keeps each call as a
		/// separate method call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool CheckConnected()
		{
			return this.IsConnected;
		}

		private string tooltip;

		private int width;

		private int height;

		private Thread workerThread;

		private Thread loopThread;

		private StreamReader reader;

		private StreamWriter writer;

		private TcpClient client;

		private MenuPanel menuPanel;

		/// <summary>
		/// Assigning through the indexer replaces an existing entry instead of throwing, so a
		/// repeated code would silently keep only the last key given for it.
		/// </summary>
		private Dictionary<int, CDUKey> keyMap = new Dictionary<int, CDUKey>();
	}
}
