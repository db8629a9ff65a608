/*
 * Wraps ConnectionClient in a typed layer. The constructors pass the name, window, event and
 * config arguments to the base along with a simulator version. The Enum overloads turn each value
 * into its unsigned number and call the matching uint overload. Twelve private delegate fields
 * hold one handler per kind of callback, and each delegate type takes the connection as sender
 * plus its own event-args type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;

namespace AlteLin
{
	internal partial class FlightConnection : ConnectionClient
	{
		/// <summary>
		/// Handler slots start out null; only the public constructor that sets the version itself
		/// calls InitializeHandlers once base construction has finished.
		/// </summary>
		private FlightConnection.ObjectAddedHandler objectAddedHandler;

		private FlightConnection.ObjectRemovedHandler objectRemovedHandler;

		private FlightConnection.FlightLoadedHandler flightLoadedHandler;

		private FlightConnection.ExceptionHandler exceptionHandler;

		private FlightConnection.PauseStateHandler pauseStateHandler;

		private FlightConnection.SimStateHandler simStateHandler;

		private FlightConnection.ViewChangedHandler viewChangedHandler;

		private FlightConnection.ZoneChangedHandler zoneChangedHandler;

		private FlightConnection.QuitHandler quitHandler;

		private FlightConnection.AircraftLoadedHandler aircraftLoadedHandler;

		private FlightConnection.EventReceivedHandler eventReceivedHandler;

		private FlightConnection.SimObjectDataHandler simObjectDataHandler;

		/// <summary>
		/// Converts the raw uint with ConfigIndex.FromUInt32 and chains to the ConfigIndex
		/// overload, so both public paths reach InitializeHandlers.
		/// </summary>
		public FlightConnection(string name, IntPtr windowHandle, uint userEventId, WaitHandle eventHandle, uint configIndex)
			: this(name, windowHandle, userEventId, eventHandle, ConfigIndex.FromUInt32(configIndex))
		{
		}

		public FlightConnection(string name, IntPtr windowHandle, uint userEventId, WaitHandle eventHandle, ConfigIndex configIndex)
			: base(name, windowHandle, userEventId, eventHandle, configIndex, SimulatorVersion.Prepar3Dv2_1)
		{
			InitializeHandlers();
		}

		/// <summary>
		/// Takes the simulator version from the caller rather than fixing it, and does not call
		/// InitializeHandlers.
		/// </summary>
		protected FlightConnection(string name, IntPtr windowHandle, uint userEventId, WaitHandle eventHandle, ConfigIndex configIndex, SimulatorVersion version)
			: base(name, windowHandle, userEventId, eventHandle, configIndex, version)
		{
		}

		/// <summary>
		/// NoInlining keeps this and each sibling Enum overload as a separate call frame rather
		/// than folding it into callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetMask(Enum value)
		{
			// Convert.ToUInt32 reads the enum's underlying value, so a member equal to 4 is
			// forwarded as 4u. A negative or too-large value throws OverflowException, and a null
			// argument becomes 0.
			SetMask(Convert.ToUInt32(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddFlag(Enum value)
		{
			AddFlag(Convert.ToUInt32(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveFlag(Enum value)
		{
			RemoveFlag(Convert.ToUInt32(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RequestData(Enum value)
		{
			RequestData(Convert.ToUInt32(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ClearData(Enum value)
		{
			ClearData(Convert.ToUInt32(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ClearEvents(Enum value)
		{
			ClearEvents(Convert.ToUInt32(value));
		}

		/// <summary>
		/// Each delegate pairs the sending connection with a kind-specific args object and matches
		/// the field of the same type above.
		/// </summary>
		public delegate void ObjectAddedHandler(FlightConnection sender, ObjectAddedEventArgs data);

		public delegate void ObjectRemovedHandler(FlightConnection sender, ObjectRemovedEventArgs data);

		public delegate void FlightLoadedHandler(FlightConnection sender, FlightLoadedEventArgs data);

		public delegate void ExceptionHandler(FlightConnection sender, ExceptionEventArgs data);

		public delegate void PauseStateHandler(FlightConnection sender, PauseStateEventArgs data);

		public delegate void SimStateHandler(FlightConnection sender, SimStateEventArgs data);

		public delegate void ViewChangedHandler(FlightConnection sender, ViewChangedEventArgs data);

		public delegate void ZoneChangedHandler(FlightConnection sender, ZoneChangedEventArgs data);

		public delegate void QuitHandler(FlightConnection sender, QuitEventArgs data);

		public delegate void AircraftLoadedHandler(FlightConnection sender, AircraftLoadedEventArgs data);

		public delegate void EventReceivedHandler(FlightConnection sender, EventReceivedEventArgs data);

		public delegate void SimObjectDataHandler(FlightConnection sender, SimObjectDataEventArgs data);
	}
}
