/*
 * Drives a remote device over a serial link, holding its connection, phase and autopilot handles
 * plus a packet queue whose wait handle is set whenever a packet is added. The constructor records
 * the newest instance in the static Instance field and subscribes to three host events, one of
 * them through a helper object that carries the config and owner. Several private entry points
 * only forward: OpenPort and ProcessIdle both call ProcessPacket with null, and RequestStop goes
 * through Stop and SetEnabled to Pause. Packets are three bytes laid out sequentially and
 * converted to and from raw bytes through marshalling.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.IO.Ports;
using System.Runtime.InteropServices;
using ObdeTro;
using System.Runtime.CompilerServices;

namespace App.Sequences
{
	internal partial class RemoteDevice : DeviceBase
	{
		private Dictionary<RemoteControlEnum, int> levelValues = new Dictionary<RemoteControlEnum, int>();

		private string deviceId;

		private SerialLink serialLink;

		private AutopilotProxy autopilot;

		private DevicePhase phase;

		private int connectionState;

		private bool stopRequested;

		private bool isPaused;

		private Queue<Packet> packetQueue = new Queue<Packet>();

		private Thread readerThread;

		private PortConfig config;

		private bool isWaiting;

		private bool isConnected;

		public static RemoteDevice Instance;

		private bool hasRestowed;

		private DateTime lastQueryTime = DateTime.MinValue;

		private AutoResetEvent packetSent = new AutoResetEvent(false);

		private byte retryCount;

		private DateTime lastPollTime = DateTime.MinValue;

		private bool isDeployed;

		private bool isCalibrated;

		private float lastSpeed;

		private float levelTotal;

		private byte flags;

		private bool isReset;

		private bool[] modeStates = new bool[3];

		private byte RetryCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.retryCount;
			}
		}

		public RemoteDevice(PortConfig x, string y)
		{
            this.config = x;
			this.deviceId = y;
			// Each new instance overwrites the static reference, so it points at the most recently
			// constructed device.
			Instance = this;
			HostBridge.Instance.Events.onRestow += this.OnRestow;
			HostBridge.Instance.Events.onDeployFromArm += this.OnDeployFromArm;
            // The deploy-from-down handler lives on a separate object that is given the config and
            // this owner.
            CallbackState z = new CallbackState();
            z.Config = x;
            z.Owner = this;
            HostBridge.Instance.Events.onDeployFromDown += z.OnDeployFromDown;
        }

		public void Attach(DevicePhase x, AutopilotProxy y)
		{
			this.phase = x;
			this.autopilot = y;
		}

		private void OpenPort()
		{
            ProcessPacket(null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessIdle()
        {
            ProcessPacket(null);
        }

		private void Stop()
		{
            SetEnabled(x: true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetEnabled(bool x)
		{
			this.Pause();
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool? GetConnected(bool x)
        {
            return isConnected;
        }

		private void OnSerialDataReceived(object x, SerialDataReceivedEventArgs y)
		{
			this.Refresh();
		}

		private void QueuePacket(Packet x)
		{
			try
			{
				this.packetQueue.Enqueue(x);
				// The wait handle is set whether or not the port is open. Only the open-port path
				// adds a one-second sleep, and only while the device is not deployed.
				if (this.serialLink.IsOpen)
				{
					this.packetSent.Set();
					if (!this.isDeployed)
					{
						Thread.Sleep(1000);
					}
				}
				else
				{
					this.packetSent.Set();
				}
			}catch (Exception ex)
			{
				Debug.WriteLine(ex.ToString());
			}
		}

		public void OnDeployFromArm()
		{
			this.Refresh();
		}

		public void SetFlags(byte x)
		{
			this.flags = x;
		}

		private void Calibrate()
		{
			try
			{
				Packet packet = Packet.CreateDefault();
                QueuePacket(packet);
			}
			catch (Exception ex)
			{
				Debug.WriteLine(ex.ToString());
			}
		}

		public void Configure(PortConfig x)
		{
			// Only the first config sticks, so once one is set, including the one passed to the
			// constructor, later calls are ignored.
			if (this.config == null)
			{
				this.config = x;
			}
		}

		static RemoteDevice()
		{
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RequestStop()
        {
            Stop();
        }

		[StructLayout(LayoutKind.Sequential)]
		private class Packet
		{
			public byte X;
			public byte Y;
			public byte Z;
			public Packet(byte x, byte y, byte z)
			{
				this.X = x;
				this.Y = y;
				this.Z = z;
			}
			public static Packet Parse(byte[] x, int y)
			{
				// Reads four bytes at offset y and marshals them back onto the sequential layout,
				// so the first three bytes become X, Y and Z. The offset y must leave four bytes
				// in the array.
				var aa = BitConverter.ToInt32(x, y);
				unsafe
				{
					byte[] bytes = BitConverter.GetBytes(aa);
					Packet result;
					fixed (byte* src = bytes)
					{
						result = (Packet)Marshal.PtrToStructure(new IntPtr(src), typeof(Packet));
					}
					return result;
				}
			}
			public byte[] ToBytes()
			{
				IntPtr intPtr = Marshal.AllocHGlobal(33);
				Marshal.StructureToPtr(this, intPtr, true);
				byte[] array = new byte[33];
				// Only the three field bytes are copied into the 33-byte array, so the remaining
				// 30 stay zero.
				Marshal.Copy(intPtr, array, 0, 3);
				Marshal.FreeHGlobal(intPtr);
				return array;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
            public static Packet CreateDefault()
            {
                return new Packet(4, 0, 16);
            }
        }

		private sealed partial class CallbackState
		{
			public PortConfig Config;
			public RemoteDevice Owner;
			[MethodImpl(MethodImplOptions.NoInlining)]
            public CallbackState() { }
        }
	}
}
