/*
 * Holds the state of a CDU display driven over a serial port: the port name, panel, key map and
 * two 12-line buffers, current and previous. The constructor blanks both buffers to empty strings,
 * subscribes to the panel's events, then runs an initial Refresh.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ObdeTro;

namespace Dispatch
{
	internal partial class CduScreen
	{
		private ExtendedSerialPort serialPort;

		private MenuPanel menuPanel;

		private Dictionary<string, CDUKey> keyMap;

		private string portName;

		internal bool IsConnected
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Connection is judged only by whether a port object exists.
				return serialPort != null;
			}
		}

		private string[] currentLines = new string[12];

		private string[] previousLines = new string[12];

		public CduScreen(string port, MenuPanel panel)
		{
			menuPanel = panel;
			portName = port;
			for (int i = 0; i < currentLines.Length; i++)
			{
				currentLines[i] = (previousLines[i] = "");
			}
			panel.Opened += OnMenuOpened;
			panel.Closed += OnMenuClosed;
			panel.Refreshed += OnMenuRefreshed;
			panel.Changed += OnMenuChanged;
			panel.Scrolled += OnMenuScrolled;
			panel.Selected += OnMenuSelected;
			Refresh();
		}
	}
}
