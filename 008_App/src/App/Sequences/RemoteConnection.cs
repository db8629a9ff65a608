using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.IO.Ports;
using System.Runtime.CompilerServices;

namespace App.Sequences
{
    internal class RemoteConnection : DeviceBase
    {
		private delegate void ConnectHandler(RemoteConnection owner);
		private delegate void InitializeHandler(RemoteConnection owner);
		
		private delegate void SendTextHandler(RemoteConnection owner, string text);
		private delegate void SendBytesHandler(RemoteConnection owner, byte[] data);
		private delegate void TransmitBytesHandler(RemoteConnection owner, byte[] data);
		private delegate void TransmitTextHandler(RemoteConnection owner, string text);
		private delegate void DisconnectHandler(RemoteConnection owner);
		private delegate void SerialErrorHandler(RemoteConnection owner, object sender, System.IO.Ports.SerialErrorReceivedEventArgs args);
		private delegate string StatusGetter(RemoteConnection owner);
		private delegate byte[] LoadBytesHandler(RemoteConnection owner, string text);
		private delegate void SetNameHandler(RemoteConnection owner, string name);
		private delegate void ResetHandler(RemoteConnection owner);
		private delegate void ConfigureChannelHandler(RemoteConnection owner, string channel, bool enabled);
		private delegate void InitializeWithPacketHandler(RemoteConnection owner, DevicePhase phase, AutopilotProxy autopilot);
		private delegate void CloseHandler(RemoteConnection owner);
		private delegate void SetSecureModeHandler(RemoteConnection owner, bool enabled);
		private delegate void ApplyOptionsHandler(RemoteConnection owner, bool first, bool second);
		private delegate void LogHandler(RemoteConnection owner, string message);
		private delegate void SetLoopbackHandler(RemoteConnection owner, bool enabled);
		private delegate void ProcessRequestHandler(RemoteConnection owner, FlightDeckPanel._rbby1hEpAHjyAvboRmED74K2MbG request, bool flag, int value);
		private delegate void ProcessResponseHandler(RemoteConnection owner, FlightDeckPanel._rbby1hEpAHjyAvboRmED74K2MbG response, int value);
		private delegate void SetTimeoutHandler(RemoteConnection owner, int value, bool enabled);
		private delegate void SetRetryPolicyHandler(RemoteConnection owner, int value, bool enabled);
		private delegate void SetChannelStateHandler(RemoteConnection owner, FlightDeckPanel.AutopilotMode mode, bool enabled);
		private delegate void StartHandler(RemoteConnection owner);
		private delegate void AuthenticateHandler(RemoteConnection owner, string text);
		private delegate void OnDataReceivedHandler(RemoteConnection owner, object sender, System.IO.Ports.SerialDataReceivedEventArgs args);
		private delegate bool ConnectedQuery(RemoteConnection owner);
		private delegate void StateUpdateHandler(RemoteConnection owner, PortConfig config);
		private delegate void StopHandler(RemoteConnection owner);
		private delegate void DispatchHandler(RemoteConnection owner, object state);
		
		public RemoteConnection(string host, int port)
        {
            System.Net.IPAddress address;
            // An IP literal is used as given. Anything else is resolved through DNS, which throws
            // if the lookup fails.
            bool flag = !System.Net.IPAddress.TryParse(host, out address);
            if (flag)
            {
                // A null host fails TryParse and then throws here.
                System.Net.IPAddress[] addresses = System.Net.Dns.GetHostAddresses(host);
                bool flag2 = addresses == null || addresses.Length == 0;
                // If resolution returns no addresses, the constructor returns early and
                // remoteEndPoint stays null. Code that connects over TCP must handle that case.
                if (flag2)
                {
                    return;
                }
                // Only the first resolved address is used, in the order the resolver returns them.
                // It may be IPv4 or IPv6.
                address = System.Linq.Enumerable.First<System.Net.IPAddress>(addresses);
            }
            // Unlike the serial constructor, this one does not call Initialize, and it leaves
            // portName unset.
            this.remoteEndPoint = new System.Net.IPEndPoint(address, port);
        }

        /// <summary>
        /// Serial variant. It sets portName and autoEnable before calling Initialize, so Initialize
        /// already sees both values.
        /// </summary>
        public RemoteConnection(string portName, bool autoEnable)
        {
            this.portName = portName;
            this.autoEnable = autoEnable;
            bool flag = autoEnable;
            if (flag)
            {
                // isActive starts true only when autoEnable is set. Otherwise it keeps its default
                // of false.
                this.isActive = true;
            }
            this.Initialize();
        }

        /// <summary>
        /// Each wrapper below passes this instance first and casts the looked-up handler to its
        /// delegate type. If the registered handler has a different signature, the cast throws
        /// InvalidCastException when the wrapper is called.
        /// </summary>
        private void Connect() => ((RemoteConnection.ConnectHandler)Module1.Invoke.Invoke(484))(this);

        private void Initialize() => ((RemoteConnection.InitializeHandler)Module1.Invoke.Invoke(485))(this);

        private void Send(string text) => ((RemoteConnection.SendTextHandler)Module1.Invoke.Invoke(486))(this, text);

        private void Send(byte[] data) => ((RemoteConnection.SendBytesHandler)Module1.Invoke.Invoke(487))(this, data);

        private void Transmit(byte[] data) => ((RemoteConnection.TransmitBytesHandler)Module1.Invoke.Invoke(488))(this, data);

        private void Transmit(string text) => ((RemoteConnection.TransmitTextHandler)Module1.Invoke.Invoke(489))(this, text);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsStatusValid(string status)
        {
            return true;
        }

        private void Disconnect() => ((RemoteConnection.DisconnectHandler)Module1.Invoke.Invoke(490))(this);

        private void OnSerialError(object sender, SerialErrorReceivedEventArgs args) => ((RemoteConnection.SerialErrorHandler)Module1.Invoke.Invoke(491))(this, sender, args);

        private string Status => ((RemoteConnection.StatusGetter)Module1.Invoke.Invoke(492))(this);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsBinaryCommand(string command)
        {
            // The check is case-sensitive, so "B..." is not treated as binary. An empty command
            // returns false, and a null command throws.
            return command.StartsWith("b");
        }

        private byte[] LoadBytes(string text) => ((RemoteConnection.LoadBytesHandler)Module1.Invoke.Invoke(493))(this, text);

        private void SetName(string name) => ((RemoteConnection.SetNameHandler)Module1.Invoke.Invoke(494))(this, name);

        private void Reset() => ((RemoteConnection.ResetHandler)Module1.Invoke.Invoke(495))(this);

        private void ConfigureChannel(string channel, bool enabled) => ((RemoteConnection.ConfigureChannelHandler)Module1.Invoke.Invoke(496))(this, channel, enabled);

        public void Initialize(DevicePhase phase, AutopilotProxy autopilot) => ((RemoteConnection.InitializeWithPacketHandler)Module1.Invoke.Invoke(497))(this, phase, autopilot);

        private void Close() => ((RemoteConnection.CloseHandler)Module1.Invoke.Invoke(498))(this);

        private void SetSecureMode(bool enabled) => ((RemoteConnection.SetSecureModeHandler)Module1.Invoke.Invoke(499))(this, enabled);

        private void ApplyOptions(bool first, bool second) => ((RemoteConnection.ApplyOptionsHandler)Module1.Invoke.Invoke(500))(this, first, second);

        internal void LogMessage(string message) => ((RemoteConnection.LogHandler)Module1.Invoke.Invoke(501))(this, message);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetDefaultRetryPolicy(bool enabled)
        {
            // SetRetryPolicy always receives the fixed value 198 here. Only the enabled flag
            // varies.
            this.SetRetryPolicy(198, enabled);
        }

        private void SetLoopback(bool enabled) => ((RemoteConnection.SetLoopbackHandler)Module1.Invoke.Invoke(502))(this, enabled);

        private void ProcessRequest(FlightDeckPanel._rbby1hEpAHjyAvboRmED74K2MbG request, bool flag, int value) => ((RemoteConnection.ProcessRequestHandler)Module1.Invoke.Invoke(503))(this, request, flag, value);

        private void ProcessResponse(FlightDeckPanel._rbby1hEpAHjyAvboRmED74K2MbG response, int value) => ((RemoteConnection.ProcessResponseHandler)Module1.Invoke.Invoke(504))(this, response, value);

        private void SetTimeout(int value, bool enabled) => ((RemoteConnection.SetTimeoutHandler)Module1.Invoke.Invoke(505))(this, value, enabled);

        private void SetRetryPolicy(int value, bool enabled) => ((RemoteConnection.SetRetryPolicyHandler)Module1.Invoke.Invoke(506))(this, value, enabled);

        private void SetChannelState(FlightDeckPanel.AutopilotMode mode, bool enabled) => ((RemoteConnection.SetChannelStateHandler)Module1.Invoke.Invoke(507))(this, mode, enabled);

        public void Flush() => ((RemoteConnection.StartHandler)Module1.Invoke.Invoke(508))(this);

        private void Authenticate(string text) => ((RemoteConnection.AuthenticateHandler)Module1.Invoke.Invoke(509))(this, text);

        private void OnDataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs args) => ((RemoteConnection.OnDataReceivedHandler)Module1.Invoke.Invoke(510))(this, sender, args);

        public bool TryConnect() => ((RemoteConnection.ConnectedQuery)Module1.Invoke.Invoke(511))(this);

        public void Configure(PortConfig config) => ((RemoteConnection.StateUpdateHandler)Module1.Invoke.Invoke(512))(this, config);

        public void Refresh() => ((RemoteConnection.StopHandler)Module1.Invoke.Invoke(513))(this);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetEnabled(bool enabled)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool? TryGetFlag(bool value)
        {
            return default(bool?);
        }

        private void Dispatch(object state) => ((RemoteConnection.DispatchHandler)Module1.Invoke.Invoke(514))(this, state);

        private FlightDeckPanel flightDeckPanel;

        private SerialLink serialLink;

        private AutopilotProxy autopilot;

        private string portName;

        private bool isActive;

        private bool pendingFlag;

        /// <summary>
        /// Lock object for this instance only. It does not cover the static sharedLogLines.
        /// </summary>
        private object syncRoot = new object();

        private Thread workerThread;

        private bool isRunning;

        private bool isStopping;

        private bool autoEnable;

        /// <summary>
        /// True until the first run has happened.
        /// </summary>
        private bool firstRun = true;

        /// <summary>
        /// Starts empty rather than null, so it can be read before a name is set.
        /// </summary>
        private string deviceName = "";

        private string lastResponse;

        /// <summary>
        /// Holds one entry per autopilot mode. Modes never set have no key, so read them with
        /// TryGetValue, not the indexer.
        /// </summary>
        private Dictionary<FlightDeckPanel.AutopilotMode, bool> modeStates = new Dictionary<FlightDeckPanel.AutopilotMode, bool>();

        /// <summary>
        /// Null for serial connections and when host resolution found no address.
        /// </summary>
        private System.Net.IPEndPoint remoteEndPoint;

        private System.Net.Sockets.TcpClient tcpClient;

        private bool isConnected;

        private int retryCount;

        private bool isLoopback;

        private bool isSecure;

        private bool isAuthenticated;

        /// <summary>
        /// Static, so every RemoteConnection in the process shares this one list.
        /// </summary>
        internal static List<string> sharedLogLines = new List<string>();

        /// <summary>
        /// Per-instance log, separate from sharedLogLines.
        /// </summary>
        private List<string> logLines = new List<string>();

        /// <summary>
        /// Local time taken at construction, so it already holds a value before any traffic.
        /// </summary>
        private DateTime lastActivity = System.DateTime.Now;

        /// <summary>
        /// Each queued item is an untyped object array. Producers and consumers must agree on its
        /// layout.
        /// </summary>
        private Queue<object[]> pendingRequests = new Queue<object[]>();

        private StringBuilder receiveBuffer = new StringBuilder();

        private bool isBusy;
    }
}
