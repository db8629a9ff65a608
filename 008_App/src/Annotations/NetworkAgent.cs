using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Annotations
{
	internal partial class NetworkAgent
	{
		internal NetworkAgent(ConnectionOptions options, ILogSink logSink)
		{
			this._options = options;
			this._logSink = logSink;
			// The worker thread is created and started here, so it can run before the caller
			// receives the instance; fields it reads must already be assigned, which is why the
			// options and sink are set first.
			this._workerThread = new Thread(new ThreadStart(this.RunWorker));
			// As a background thread it does not keep the process alive on exit.
			this._workerThread.IsBackground = true;
			this._workerThread.Start();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OpenLog(string path)
		{
			// File.CreateText overwrites any existing file at the path, and an earlier log writer
			// assigned here is replaced without being closed.
			this._log = File.CreateText(path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Refresh()
		{
			this.Refresh(this.CurrentSession);
		}

		internal bool AutoPilotEnabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._statusFrame.bits.PbAutoPilot;
			}
		}

		/// <summary>
		/// IPAddress.None marks that no address has been set.
		/// </summary>
		private IPAddress _address = IPAddress.None;

		private DriveStatusFrame _statusFrame;

		private int _pendingCount;

		private bool _isPaused;

		private bool _isBusy;

		private bool _isClosed;

		private bool _isEnabled;

		private Dictionary<string, DateTime> _pendingRequests = new Dictionary<string, DateTime>();

		private DateTime _lastFlush = DateTime.MinValue;

		private readonly Queue<byte> _outgoing = new Queue<byte>();

		private DateTime _lastPartialFlush = DateTime.MinValue;

		private Dictionary<string, object> _values;

		private Dictionary<string, object> _metadata;

		private DateTime _lastHeartbeat;

		private ConnectionOptions _options;

		private TextWriter _log;

		internal NetworkAgent.StartupHandler Startup;

		internal NetworkAgent.ValueChangedHandler ValueChanged;

		private readonly Thread _workerThread;

		private TcpClient _client;

		private BinaryReader _reader;

		private BinaryWriter _writer;

		private NetworkAgent.ConnectionState _state;

		private ILogSink _logSink;

		private int _timeoutSeconds;

		private float _scale;

		/// <summary>
		/// Null means no port has been set.
		/// </summary>
		private int? _port;

		private sealed class MatchContext
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public MatchContext()
			{
			}

			public Dictionary<string, object> metadata;

			public Func<string, bool> predicate;
		}

		internal delegate void StartupHandler();

		private enum ConnectionState
		{
			/// <summary>
			/// Offline is the default value, so a new agent starts in this state.
			/// </summary>
			Offline,
			Online,
			Ready,
			Initializing,
			Config,
			Fault
		}

		internal delegate void ValueChangedHandler(int value);
	}
}
