/*
 * An abstract base for a simulator connector whose connection is a draw target of type TTarget.
 * Subclasses supply the connection and availability checks, log level, update interval, packet
 * sending and control setters (flaps, radios, throttle, elevator). The base holds shared
 * connection and update state and the handler lists for traffic objects and selector values. Those
 * lists change without locks, while the status flags are plain fields behind get/set pairs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using GalveVio;
using static BeldaLor;

namespace AlteLin
{
	public abstract partial class SimConnectorBase<TTarget> : IDisposable, IAircraftState where TTarget : IDrawTarget
	{
		public abstract double ControlValue { get; set; }

		private readonly AircraftController connectionLock;

		private bool isStarted;

		private bool isUpdating;

		private bool isDisposed;

		protected TTarget connection;

		private readonly SessionState updateTimer;

		private double currentValue;

		private double targetValue;

		private double previousValue;

		private double? overrideValue;

		private ushort sequenceNumber;

		private bool isReady;

		private bool isPaused;

		private bool isLinked;

		private bool isActive;

		private bool isSyncing;

		private bool isConnected;

		private AircraftPosition2 lastPosition;

		private bool isWaiting;

		private bool isEnabled;

		private bool isAvailable;

		protected abstract Logger.LogLevelEnum GetLogLevel();

		protected abstract bool CheckConnection();

		protected abstract bool CheckAvailability();

		protected abstract TimeSpan GetUpdateInterval();

		protected abstract void SendPacket(byte[] Data);

		public abstract void setFlaps(int detent);

		public abstract bool setRadioFreq(RadioIDEnum radio, string value, bool active);

		public string GetConnectorName() { return ProviderName; }
		public abstract void SetThrottle(double value);
		public abstract void SetElevator(double value);

		/// <summary>
		/// The loop reads the current delegate, builds the combined list, and stores it only if the
		/// field still holds what was read. If another thread changed the field meanwhile,
		/// CompareExchange returns the newer value and the loop retries from it, so no concurrent
		/// add is lost. Combining onto a null field yields the handler itself.
		/// </summary>
		public void AddTrafficObjectHandler(Action<AiTrafficObject> handler) { Action<AiTrafficObject> original, current; current = trafficObjectHandlers; do { original = current; Action<AiTrafficObject> combined = (Action<AiTrafficObject>)Delegate.Combine(original, handler); current = Interlocked.CompareExchange(ref trafficObjectHandlers, combined, original); } while (current != original); }

		/// <summary>
		/// Uses the same retry loop. Delegate.Remove takes out the last matching entry and returns
		/// the list unchanged if the handler is absent. Removing the only handler leaves the field
		/// null.
		/// </summary>
		public void RemoveTrafficObjectHandler(Action<AiTrafficObject> handler) { Action<AiTrafficObject> original, current; current = trafficObjectHandlers; do { original = current; Action<AiTrafficObject> combined = (Action<AiTrafficObject>)Delegate.Remove(original, handler); current = Interlocked.CompareExchange(ref trafficObjectHandlers, combined, original); } while (current != original); }

		/// <summary>
		/// Uses the same compare-and-swap pattern as the traffic handlers, here for uint selector
		/// callbacks.
		/// </summary>
		public void AddSelectorHandler(Action<uint> handler) { Action<uint> original, current; current = selectorHandlers; do { original = current; Action<uint> combined = (Action<uint>)Delegate.Combine(original, handler); current = Interlocked.CompareExchange(ref selectorHandlers, combined, original); } while (current != original); }

		public void RemoveSelectorHandler(Action<uint> handler) { Action<uint> original, current; current = selectorHandlers; do { original = current; Action<uint> combined = (Action<uint>)Delegate.Remove(original, handler); current = Interlocked.CompareExchange(ref selectorHandlers, combined, original); } while (current != original); }

		/// <summary>
		/// These flag accessors read and write the fields directly, with no locking or memory
		/// barrier.
		/// </summary>
		public bool GetIsReady() { return isReady; } 

		public void SetIsReady(bool value) { isReady = value; }

		public bool GetIsPaused() { return isPaused; } 

		public void SetIsPaused(bool value) { isPaused = value; }

		public bool GetIsLinked() { return isLinked; } 

		public void SetIsLinked(bool value) { isLinked = value; }

		public bool GetIsActive() { return isActive; } 

		public void SetIsActive(bool value) { isActive = value; }

		/// <summary>
		/// Bit 1 is set when either of the first two fields is true, bit 2 when the first or third
		/// is true, and bit 8 from the fourth. Bit 4 and the upper bits stay zero. For example,
		/// only the first field true gives 3, and only the fourth gives 8.
		/// </summary>
		byte StatusFlags { get { byte flags = 0; if (_CkgMsFrv1fVuUDfNlLSKCbUgH7p || _aq5aWPmrTXehqP8GHyke7k8x7xD) flags |= 1; if (_CkgMsFrv1fVuUDfNlLSKCbUgH7p || _iGZ0LdwKnaeGeJqVdsFg01DUbyp) flags |= 2; if (_1KWzYMVFvMxUfZoP3m1aDGLPZco) flags |= 8; return flags; } }
	}
}
