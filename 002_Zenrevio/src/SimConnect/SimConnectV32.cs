/*
 * Adds a mode-change event and a ChangeMode call to the Prepar3Dv3_0 connection, using the same
 * keyed delegate lookup, cast and call for each member. Its public constructor passes Prepar3Dv3_2
 * through the protected base constructors, so only this class's registration runs. SetMode and
 * ConfigureWindow from SimConnectV30 stay available and still use their own keys.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;

namespace SimConnect
{
	internal class SimConnectV32 : SimConnectV30
	{
		public delegate void ModeChangedHandler(SimConnectV32 sender, ModeEventArgs data);

		private ModeChangedHandler modeChanged;

		/// <summary>
		/// Adding a handler uses key 11365 and removing one uses key 11366.
		/// </summary>
		public event ModeChangedHandler ModeChanged
		{
			add
			{
				try
				{
					((AddModeChangedInvoker)Module1.Invoke.Invoke(11365))(this, value);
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
					((RemoveModeChangedInvoker)Module1.Invoke.Invoke(11366))(this, value);
				}
				catch
				{
					throw;
				}
			}
		}

		public SimConnectV32(string name, nint windowHandle, uint userEventId, WaitHandle eventHandle, uint configIndex)
			: this(name, windowHandle, userEventId, eventHandle, ConfigIndex.FromIndex(configIndex))
		{
		}

		/// <summary>
		/// Fixes the version to Prepar3Dv3_2 and registers handlers through this class's own
		/// InitializeHandlers.
		/// </summary>
		public SimConnectV32(string name, nint windowHandle, uint userEventId, WaitHandle eventHandle, ConfigIndex configIndex)
			: base(name, windowHandle, userEventId, eventHandle, configIndex, SimulatorVersion.Prepar3Dv3_2)
		{
			InitializeHandlers();
		}

		protected SimConnectV32(string name, nint windowHandle, uint userEventId, WaitHandle eventHandle, ConfigIndex configIndex, SimulatorVersion version)
			: base(name, windowHandle, userEventId, eventHandle, configIndex, version)
		{
		}

		/// <summary>
		/// Overrides SimConnectV30's Receive without calling base, so records go to key 11361 only.
		/// </summary>
		protected override void Receive(IBinaryRecord record, uint id)
		{
			try
			{
				((ReceiveInvoker)Module1.Invoke.Invoke(11361))(this, record, id);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Hides the same-named methods of SimConnectV30 and SimConnectV25 and uses key 11362.
		/// </summary>
		protected void InitializeHandlers()
		{
			try
			{
				((RegisterInvoker)Module1.Invoke.Invoke(11362))(this);
			}
			catch
			{
				throw;
			}
		}

		public static SimConnectV32 OpenConnection(string name, nint windowHandle, uint userEventId, WaitHandle eventHandle, uint configIndex)
		{
			try
			{
				return ((CreateInvoker)Module1.Invoke.Invoke(11363))(name, windowHandle, userEventId, eventHandle, configIndex);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Convert.ToUInt32 turns an enum member with value 2 into 2u. A negative underlying value
		/// throws OverflowException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ChangeMode(Enum mode)
		{
			ChangeMode(Convert.ToUInt32(mode));
		}

		/// <summary>
		/// Calls key 11364 with a delegate named SetModeInvoker. That delegate type is private to
		/// this class and separate from SimConnectV30's, and the inherited SetMode still uses key
		/// 11357.
		/// </summary>
		public void ChangeMode(uint mode)
		{
			try
			{
				((SetModeInvoker)Module1.Invoke.Invoke(11364))(this, mode);
			}
			catch
			{
				throw;
			}
		}

		private delegate void ReceiveInvoker(SimConnectV32 connection, IBinaryRecord record, uint id);

		private delegate void RegisterInvoker(SimConnectV32 connection);

		private delegate SimConnectV32 CreateInvoker(string name, nint windowHandle, uint userEventId, WaitHandle eventHandle, uint configIndex);

		private delegate void SetModeInvoker(SimConnectV32 connection, uint mode);

		private delegate void AddModeChangedInvoker(SimConnectV32 connection, ModeChangedHandler handler);

		private delegate void RemoveModeChangedInvoker(SimConnectV32 connection, ModeChangedHandler handler);
	}
}
