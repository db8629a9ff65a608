/*
 * Keeps the state of one connection to a peer: a TCP client with binary reader and writer, a state
 * enum, session data dictionaries, timestamps and a byte receive queue. The constructor starts a
 * background thread on ReceiveLoop at once, so receiving runs alongside callers. Send() hands
 * PendingPacket to the Send overload.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;

namespace App.Sequences
{
	internal partial class PeerConnection
	{
		internal delegate void ConnectedCallback();

		internal delegate void ProgressHandler(int value);

		/// <summary>
		/// Pairs a dictionary with a string predicate so both travel together as one object.
		/// </summary>
		private sealed class KeyFilterClosure
		{
			public Dictionary<string, object> filterData;

			public Func<string, bool> filterPredicate;
		}

		private enum ConnectionState
		{
			Offline,
			Online,
			Ready,
			Initializing,
			Config,
			Fault
		}

		private SimDataPacket lastPacket;

		private int stateCounter;

		private bool paused;

		private bool handshakeDone;

		private bool stopRequested;

		/// <summary>
		/// Starts as IPAddress.None rather than null, so reads before a peer address is set still
		/// get a non-null value.
		/// </summary>
		private IPAddress remoteAddress = IPAddress.None;

		private Dictionary<string, DateTime> keyTimestamps = new Dictionary<string, DateTime>();

		/// <summary>
		/// DateTime.MinValue is earlier than any real time, so time elapsed since it is always very
		/// large.
		/// </summary>
		private DateTime lastKeepAliveTime = DateTime.MinValue;

		/// <summary>
		/// FIFO queue of raw bytes; the field is readonly, so the same queue instance lives as long
		/// as the connection.
		/// </summary>
		private readonly Queue<byte> receiveBuffer = new Queue<byte>();

		private DateTime lastSendTime = DateTime.MinValue;

		internal bool AutoRetry
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return autoRetry;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OpenLog(string path)
		{
			// File.CreateText creates the file or overwrites an existing one, and returns a UTF-8
			// text writer.
			logWriter = File.CreateText(path);
		}

		internal bool IsPaused
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return paused;
			}
		}

		public int RetryLimit
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return retryLimit;
			}
		}

		internal float Latency
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return latency;
			}
		}

		internal ConnectedCallback connectedHandler;

		internal ProgressHandler progressHandler;

		private readonly System.Threading.Thread receiveThread;

		private System.Net.Sockets.TcpClient tcpClient;

		private System.IO.BinaryReader reader;

		private System.IO.BinaryWriter writer;

		private PeerConnection.ConnectionState state;

		private FlightControlBase.ControlAxis axis;

		private bool autoRetry;

		private System.Collections.Generic.Dictionary<string, object> sessionData;

		private System.Collections.Generic.Dictionary<string, object> previousSessionData;

		private System.DateTime lastReceiveTime;

		private int retryLimit;

		private float latency;

		private DiagramNode diagramNode;

		private System.Nullable<int> pendingPriority;

		private System.IO.TextWriter logWriter;

		internal PeerConnection(DiagramNode node, FlightControlBase.ControlAxis controlAxis)
		{
			// Both fields are assigned before the thread starts, so ReceiveLoop already sees them
			// when it runs.
			diagramNode = node;
			axis = controlAxis;
			receiveThread = new Thread(new ThreadStart(ReceiveLoop));
			// A background thread does not keep the process alive after all foreground threads
			// have exited.
			receiveThread.IsBackground = true;
			receiveThread.Start();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Send()
		{
			Send(PendingPacket);
		}

		internal bool IsAutoPilotEnabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Read from the last stored packet, so the value reflects the most recent packet
				// rather than a fresh query.
				return lastPacket.bits.PbAutoPilot;
			}
		}
	}
}
