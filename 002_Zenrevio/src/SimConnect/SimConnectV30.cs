/*
 * Extends the Prepar3Dv2_5 connection with a client event, a mode setter and window configuration,
 * using the same pattern of a keyed delegate lookup followed by a cast and a call. Its public
 * constructor chains to the base's protected constructor with Prepar3Dv3_0 and then runs only this
 * class's own handler registration. Receive, InitializeHandlers and OpenConnection are redeclared
 * with keys 11354 to 11356.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace SimConnect
{
	internal class SimConnectV30 : SimConnectV25
	{
		public delegate void ClientEventHandler(SimConnectV30 sender, ClientEventArgs data);

		private ClientEventHandler clientEvent;

		/// <summary>
		/// Adding a handler uses key 11359 and removing one uses key 11360.
		/// </summary>
		public event ClientEventHandler ClientEvent
		{
			add
			{
				try
				{
					((AddClientEventInvoker)Module1.Invoke.Invoke(11359))(this, value);
				}
				catch
				{
					throw;
				}
			}
			remove
			{
				try
				{
					((RemoveClientEventInvoker)Module1.Invoke.Invoke(11360))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		public SimConnectV30(string name, nint windowHandle, uint userEventId, WaitHandle eventHandle, uint configIndex)
			: this(name, windowHandle, userEventId, eventHandle, ConfigIndex.FromIndex(configIndex))
		{
		}

		/// <summary>
		/// Chains to the protected base constructor, so only the InitializeHandlers declared below
		/// runs.
		/// </summary>
		public SimConnectV30(string name, nint windowHandle, uint userEventId, WaitHandle eventHandle, ConfigIndex configIndex)
			: base(name, windowHandle, userEventId, eventHandle, configIndex, SimulatorVersion.Prepar3Dv3_0)
		{
			InitializeHandlers();
		}

		protected SimConnectV30(string name, nint windowHandle, uint userEventId, WaitHandle eventHandle, ConfigIndex configIndex, SimulatorVersion version)
			: base(name, windowHandle, userEventId, eventHandle, configIndex, version)
		{
		}

		/// <summary>
		/// Replaces the base handling completely and never calls base.Receive.
		/// </summary>
		protected override void Receive(IBinaryRecord record, uint id)
		{
			try
			{
				((ReceiveInvoker)Module1.Invoke.Invoke(11354))(this, record, id);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Hides SimConnectV25.InitializeHandlers. Because it is non-virtual, the call in the
		/// constructor binds here.
		/// </summary>
		protected void InitializeHandlers()
		{
			try
			{
				((RegisterInvoker)Module1.Invoke.Invoke(11355))(this);
			}
			catch
			{
				throw;
			}
		}

		public static SimConnectV30 OpenConnection(string name, nint windowHandle, uint userEventId, WaitHandle eventHandle, uint configIndex)
		{
			try
			{
				return ((CreateInvoker)Module1.Invoke.Invoke(11356))(name, windowHandle, userEventId, eventHandle, configIndex);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Converts through Convert.ToUInt32, so an enum member with value 3 becomes 3u. A negative
		/// underlying value throws OverflowException before any lookup happens.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetMode(Enum mode)
		{
			SetMode(Convert.ToUInt32(mode));
		}

		public void SetMode(uint mode)
		{
			try
			{
				((SetModeInvoker)Module1.Invoke.Invoke(11357))(this, mode);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The bool is marshalled as one byte, as in the matching invoker signature. All the other
		/// arguments go unchanged to key 11358.
		/// </summary>
		public void ConfigureWindow(uint left, uint top, uint width, uint height, uint monitor, WindowOptions options, [MarshalAs(UnmanagedType.U1)] bool visible)
		{
			try
			{
				((ConfigureWindowInvoker)Module1.Invoke.Invoke(11358))(this, left, top, width, height, monitor, options, visible);
			}
			catch
			{
				throw;
			}
		}

		private delegate void ReceiveInvoker(SimConnectV30 connection, IBinaryRecord record, uint id);

		private delegate void RegisterInvoker(SimConnectV30 connection);

		/// <summary>
		/// Returns the concrete SimConnectV30 type, so OpenConnection here hides the base factory
		/// rather than overloading it.
		/// </summary>
		private delegate SimConnectV30 CreateInvoker(string name, nint windowHandle, uint userEventId, WaitHandle eventHandle, uint configIndex);

		private delegate void SetModeInvoker(SimConnectV30 connection, uint mode);

		private delegate void ConfigureWindowInvoker(SimConnectV30 connection, uint left, uint top, uint width, uint height, uint monitor, WindowOptions options, [MarshalAs(UnmanagedType.U1)] bool visible);

		private delegate void AddClientEventInvoker(SimConnectV30 connection, ClientEventHandler handler);

		private delegate void RemoveClientEventInvoker(SimConnectV30 connection, ClientEventHandler handler);
	}
}
