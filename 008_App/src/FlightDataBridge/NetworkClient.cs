/*
 * Holds the connection state for a client that reaches either a TCP endpoint, resolved from a host
 * name or literal address, or a named serial port. It also keeps buffers, queues and flags for
 * commands, button states and responses. The constructor chosen decides which transport fields get
 * set.
 */
using System;
using System.CodeDom.Compiler;
using System.CodeDom;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.Text;
using System.Threading;
using FlightDataBridge;
using System.IO.Ports;

namespace FlightDataBridge
{
	internal partial class NetworkClient : IToggleControl
	{
		/// <summary>
		/// Static, so every NetworkClient instance shares this one list.
		/// </summary>
		internal static List<string> Messages = new List<string>();

		private string pendingText = "";

		private object syncRoot = new object();

		private FcuPanel fcuPanel;

		private SerialConnection serialConnection;

		private FlightDataClient flightDataClient;

		private string portName;

		private bool serialRequested = false;

		private bool readyForUpdate = true;

		private bool isReading = false;

		private Thread workerThread;

		private bool stopRequested = false;

		private bool firstRead = false;

		private bool useSerial = false;

		private string lastResponse;

		private bool responseReceived;

		private IPEndPoint endPoint;

		private TcpClient tcpClient;

		private bool reconnectPending = false;

		private int retryCount = 0;

		private bool isConnected = false;

		private bool isAttached = false;

		private bool isStarted = false;

		private Dictionary<FcuPanel.AutopilotButton, bool> buttonStates = new Dictionary<FcuPanel.AutopilotButton, bool>();

		private List<string> pendingCommands = new List<string>();

		private DateTime lastUpdate = DateTime.Now;

		private Queue<object[]> commandQueue = new Queue<object[]>();

		private StringBuilder inputBuffer = new StringBuilder();

		public NetworkClient(string host, int port)
		{
			if (!IPAddress.TryParse(host, out var result))
			{
				IPAddress[] hostAddresses = Dns.GetHostAddresses(host);
				if ((hostAddresses == null) || (hostAddresses.Length == 0))
				{
					// Returning here leaves endPoint null, so this instance has no target address.
					return;
				}
				result = hostAddresses.First();
			}
			this.endPoint = new IPEndPoint(result, port);
		}

		public NetworkClient(string portName, bool useSerial)
		{
			this.portName = portName;
			this.useSerial = useSerial;
			if (useSerial)
			{
				// serialRequested becomes true only when useSerial is true; otherwise it keeps its
				// default of false.
				this.serialRequested = true;
			}
			// Initialize runs after portName and both flags are assigned, so it sees their values.
			this.Initialize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsResponseAccepted(string response)
		{
			// Every response is accepted, including null or empty text.
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsBinaryResponse(string response)
		{
			// True for any text starting with lowercase "b". A null response throws
			// NullReferenceException.
			return response.StartsWith("b");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SendControl198State(bool state)
		{
			SendControlState(198, state);
		}

		/// <summary>
		/// The body is empty, so calling SetActive changes no state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetActive(bool active)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool? TryToggle(bool state)
		{
			// Always returns null, whatever state is passed.
			return default(bool?);
		}
	}
}
