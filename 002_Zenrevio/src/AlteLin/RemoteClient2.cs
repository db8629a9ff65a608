/*
 * Sets up a client that reaches its peer either through a network endpoint or through a named
 * port. The host-and-port constructor only resolves an address, while the port-name constructor
 * records the name and mode and then calls Open at once. The fields hold connection,
 * reader-thread, buffering and queue state. The small helpers return fixed answers or forward to
 * SetIndexedState.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace AlteLin
{
	internal partial class RemoteClient2 : ISwitchable
	{
		private _XVOctqXpdEnsuASJ2I3jox9XmOm mcpSwitches;

		private _OftD82isoMm9ArogPchuLju5KwF server;

		private RemoteClient remoteClient;

		private string portName;

		private bool modeActive;

		private bool stopRequested;

		private Thread readerThread;

		private bool isOpen;

		private bool isReady;

		private bool modeFlag;

		private string receivedText;

		private bool useNetwork;

		private IPEndPoint endPoint;

		private TcpClient tcpClient;

		private string lineBuffer = "";

		private bool isPaused;

		private int frameIndex;

		private object syncRoot = new object();

		private bool isFirstRun = true;

		private Dictionary<_XVOctqXpdEnsuASJ2I3jox9XmOm.AutopilotMode, bool> modeStates = new Dictionary<_XVOctqXpdEnsuASJ2I3jox9XmOm.AutopilotMode, bool>();

		private List<string> pendingCommands = new List<string>();

		private DateTime lastUpdate = DateTime.Now;

		private Queue<object[]> sendQueue = new Queue<object[]>();

		private StringBuilder receiveBuilder = new StringBuilder();

		private bool flagsChanged;

		private bool firstUpdate;

		private bool resetPending;

		/// <summary>
		/// Static, so one list is shared by every instance.
		/// </summary>
		internal static List<string> knownHosts = new List<string>();

		public RemoteClient2(string host, int port)
		{
			IPAddress address;
			if (!IPAddress.TryParse(host, out address))
			{
				IPAddress[] addresses = Dns.GetHostAddresses(host);
				if (addresses == null || addresses.Length == 0)
				{
					// With no addresses the constructor returns early, so endPoint stays null.
					return;
				}
				address = addresses.First<IPAddress>();
			}
			this.endPoint = new IPEndPoint(address, port);
		}

		public RemoteClient2(string portName, bool mode)
		{
			this.portName = portName;
			this.modeFlag = mode;
			// Only true sets modeActive here; with false it keeps its default of false.
			if (mode)
			{
				this.modeActive = true;
			}
			// Open runs inside the constructor, so portName and modeFlag must be assigned before
			// this call.
			this.Open();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetName()
		{
			return "VelsaTix";
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsAccepted(string line)
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool StartsWithB(string line)
		{
			// Matches lowercase b only; a null line throws.
			return line.StartsWith("b");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetStatusLight(bool state)
		{
			this.SetIndexedState(198, state);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetEnabled(bool enabled)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool? TryToggle(bool state)
		{
			return null;
		}
	}
}
