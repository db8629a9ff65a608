/*
 * Keeps a duplex WCF channel open to an SDK service and passes its data refs, failures, weather,
 * traffic and simulator commands to the rest of the app. A background guard thread reopens the
 * channel whenever it is disconnected and an endpoint is known. On each wake, whether the event is
 * set or the 500 ms wait ends, it drains two queues that other threads fill: data ref value
 * batches and armed failure snapshots. Registered data refs are kept by handle and subscribed
 * again on every channel open, so they can be registered before or after connecting. The push
 * methods raise the public events or feed those queues.
 */
using System.Collections.Generic;
using System.Linq;

namespace App.Naming
{
	/// <summary>
	/// With UseSynchronizationContext off, callbacks run on WCF threads rather than a captured
	/// context, so shared collections are guarded by locks.
	/// </summary>
	[System.ServiceModel.CallbackBehavior(UseSynchronizationContext = false)]
	class SdkConnection : System.IDisposable, GalveVio.ISDKCallback
	{
		public const int SubscriptionMode = 2;
		private bool disposed = false;
		private System.Threading.Thread guardThread;
		private string endpointAddress = null;
		private GalveVio.ISDK sdk = null;
		/// <summary>
		/// Starts at 0 and only increments, so a handle is never reused, even after
		/// UnregisterDataRef.
		/// </summary>
		private int nextHandle;
		private bool isConnected;
		public bool IsConnected
		{
			get
			{
				return isConnected;
			}
			private set
			{
				isConnected = value;
			}
		}

		public delegate void ConnectionEventHandler();
		public delegate void WeatherHandler(string requestId, GalveVio.Weather.Observation observation);
		public delegate void AiTrafficAddedHandler(GalveVio.AiTrafficObject aiTrfTrafficObject);
		public delegate void AiTrafficRemovedHandler(uint id);

		public event ConnectionEventHandler Connected;
		public event ConnectionEventHandler Disconnected;
		public event ConnectionEventHandler ConnectRetryFailed;
		public event ConnectionEventHandler DataRefsUpdated;
		public event WeatherHandler WeatherReceived;
		public event AiTrafficAddedHandler AiTrafficAdded;
		public event AiTrafficRemovedHandler AiTrafficRemoved;
		/// <summary>
		/// Keyed by handle and also used as its own lock object.
		/// </summary>
		private readonly System.Collections.Generic.Dictionary<int, DataRef> dataRefs = new System.Collections.Generic.Dictionary<int, DataRef>();
		private System.Collections.Generic.Dictionary<int, ArmedFailure> armedFailures = new System.Collections.Generic.Dictionary<int, ArmedFailure>();
		/// <summary>
		/// Snapshots from PushArmedFailures wait here until the guard thread reads them in
		/// ProcessArmedFailures.
		/// </summary>
		private System.Collections.Generic.Queue<GalveVio.ArmedFailureData[]> armedFailureUpdates = new System.Collections.Generic.Queue<GalveVio.ArmedFailureData[]>();
		/// <summary>
		/// Starts empty, so GetFailures returns nothing until pushAllFailures replaces the whole
		/// array.
		/// </summary>
		private GalveVio.Failure[] failures = new GalveVio.Failure[0];
		/// <summary>
		/// Auto-reset, so each Set cuts short at most one 500 ms wait of the guard thread.
		/// </summary>
		private readonly System.Threading.AutoResetEvent wakeEvent = new System.Threading.AutoResetEvent(false);
		/// <summary>
		/// Makes Connect and the guard thread's retry take turns, so two OpenChannel calls never
		/// overlap.
		/// </summary>
		private object connectLock = new object();
		private System.Collections.Generic.Queue<System.Collections.Generic.Dictionary<int, object>> dataRefUpdates = new System.Collections.Generic.Queue<System.Collections.Generic.Dictionary<int, object>>();

		/// <summary>
		/// The guard thread starts at once but does not try to connect until Connect sets the
		/// endpoint; as a background thread it does not keep the process alive.
		/// </summary>
		public SdkConnection()
		{
			this.guardThread = new System.Threading.Thread(this.GuardLoop);
			this.guardThread.IsBackground = true;
			this.guardThread.Name = "ProsimConnect guard";
			this.guardThread.Start();
		}

		public void Connect()
		{
			this.Connect("127.0.0.1");
		}

		public void Connect(string host, bool connectNow = true)
		{
			lock (connectLock)
			{
				this.endpointAddress = "net.tcp://" + host + ":8082/SDK";
				if (connectNow)
				{
					try
					{
						this.OpenChannel();
					}
					catch (System.Exception E)
					{
						throw new SdkConnectionException(E);
					}
				}
			}
		}

		/// <summary>
		/// disposed is checked once per pass, so the loop can take up to one wait after Dispose to
		/// end. Queue processing runs outside connectLock and also while disconnected.
		/// </summary>
		private void GuardLoop()
		{
			while (!this.disposed)
			{
				lock (this.connectLock)
				{
					if (!this.IsConnected && this.endpointAddress != null)
					{
						try
						{
							this.OpenChannel();
						}
                        catch
                        {
							// A failed attempt is tried again on the next pass, about every 500 ms
							// while disconnected.
							this.ConnectRetryFailed?.Invoke();
						}
					}
				}
				this.wakeEvent.WaitOne(500);
				this.ProcessArmedFailures();
				this.ProcessDataRefUpdates();
			}
		}

		/// <summary>
		/// IsConnected becomes true only after the channel, subscription, fault handler and every
		/// data ref registration succeed, so an exception at any step leaves it false and the guard
		/// thread retries.
		/// </summary>
		private void OpenChannel()
		{
			System.ServiceModel.NetTcpBinding b = new System.ServiceModel.NetTcpBinding(System.ServiceModel.SecurityMode.None);

			b.MaxReceivedMessageSize = 512000;
			b.ReceiveTimeout = System.TimeSpan.MaxValue;
			b.ReaderQuotas.MaxArrayLength = int.MaxValue;
			b.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
			// Passing this as the callback instance is how the push methods get their calls.
			this.sdk = new System.ServiceModel.DuplexChannelFactory<GalveVio.ISDK>(this, b, new System.ServiceModel.EndpointAddress(this.endpointAddress)).CreateChannel();

			this.sdk.Subscribe(SubscriptionMode);

			((System.ServiceModel.ICommunicationObject)this.sdk).Faulted += OnChannelFaulted;

			// Registering every known ref again on each open lets subscriptions survive a
			// reconnect with the same handles.
			lock (this.dataRefs)
			{
				foreach (DataRef dataRef in this.dataRefs.Values)
				{
					this.SubscribeDataRef(dataRef);
				}
			}
			this.IsConnected = true;

			Connected?.Invoke();
		}

		/// <summary>
		/// Clearing IsConnected is what makes the guard thread build a new channel.
		/// </summary>
		private void OnChannelFaulted(object sender, System.EventArgs e)
		{
			this.IsConnected = false;

			Disconnected?.Invoke();
		}

		public void Dispose()
		{
			this.disposed = true;
		}

		// START ----------------------------------------------------------------------------
		internal void RegisterDataRef(DataRef dataRef)
		{
			// Handles are assigned under the lock, so refs registered at the same time get
			// distinct handles. If disconnected, the ref is subscribed on the next OpenChannel.
			lock (this.dataRefs)
			{
				dataRef.handle = this.nextHandle++;
				this.dataRefs[dataRef.handle] = dataRef;
			}
			if (this.IsConnected)
			{
				this.SubscribeDataRef(dataRef);
			}
		}

		private bool SubscribeDataRef(DataRef dataRef)
		{
			try
			{
				// The state is Valid while the registration call is in flight. If the call throws,
				// the state stays Valid instead of becoming Subscribed or Invalid, and the error
				// reaches the caller, so OpenChannel leaves IsConnected false.
				dataRef.State = DataRefState.Valid;
				// The server's bool picks Subscribed or Invalid.
				dataRef.State = (DataRefState)(this.sdk.RegisterDataRef(dataRef.Name, dataRef.handle, dataRef.Priority)
					? DataRefState.Subscribed
					: DataRefState.Invalid);
			}
			catch
			{
				throw;
			}
			return false;
		}

		/// <summary>
		/// This removes the ref only locally. Later updates for its handle are skipped because the
		/// lookup in ProcessDataRefUpdates fails.
		/// </summary>
		internal void UnregisterDataRef(DataRef dataRef)
		{
			lock (this.dataRefs)
			{
				this.dataRefs.Remove(dataRef.handle);
			}
		}

		/// <summary>
		/// Reads by name without a handle. An exception from the call and a null result both end as
		/// SdkFaultException.
		/// </summary>
		public object GetDataRefValue(string name)
		{
			if (!this.IsConnected)
			{
				throw new SdkConnectionException();
			}
			object b = null;
			try
			{
				b = this.sdk.ReadDataRef(name);
			}
			catch
			{
			}
			if (b == null)
			{
				throw new SdkFaultException();
			}
			return b;
		}

		/// <summary>
		/// Keys are handles. Values are applied later on the guard thread, not on the caller's
		/// thread.
		/// </summary>
		public void UpdateDataRefValue(System.Collections.Generic.Dictionary<int, object> updates)
        {
			lock (dataRefUpdates)
            {
				dataRefUpdates.Enqueue(updates);
            }

			wakeEvent.Set();
		}

		/// <summary>
		/// Batches are applied in arrival order, so the later value wins: {3:10} then {3:12} leave
		/// handle 3 at 12. DataRefsUpdated fires once per drain, after the lock is released.
		/// </summary>
		private void ProcessDataRefUpdates()
		{
			System.Collections.Generic.Dictionary<int, object>[] a;
			lock (dataRefUpdates)
			{
				a = dataRefUpdates.ToArray();
				dataRefUpdates.Clear();
			}

			if (a.Length == 0)
            {
				return;
            }

			lock (this.dataRefs)
            {
				foreach (var manyUpdate in a)
                {
					foreach (var update in manyUpdate)
					{
						DataRef dataRef;
						if (dataRefs.TryGetValue(update.Key, out dataRef))
						{
							dataRef.SetRawValue(update.Value);
						}
					}
				}
			}

				this.DataRefsUpdated?.Invoke();
		}

		internal bool WriteDataRef(int handle, object value)
		{
			try
			{
				// Any exception gives false, including when no channel exists yet.
				return this.sdk.WriteDataRef(handle, value);
			}
			catch
			{
			}
			return false;
		}
		// END ------------------------------------------------------------------------------


		public System.Collections.Generic.IEnumerable<GalveVio.DataRefDescription> GetDataRefDescriptions()
		{
			// A failed call and a disconnected state both end as SdkConnectionException.
			if (this.IsConnected)
			{
				try
				{
					return this.sdk.getAllDescriptions();
				}
				catch
				{
				}
			}
			throw new SdkConnectionException();
		}

		public System.Collections.Generic.IEnumerable<GalveVio.Failure> GetFailures()
		{
			if (this.IsConnected)
			{
				return this.failures;
			}
			throw new SdkConnectionException();
		}

		public void SetSdkPriorityMode(bool enabled)
		{
			if (!IsConnected)
			{
				throw new SdkConnectionException();
			}
			try
			{
				this.sdk.setSDKPriorityMode(enabled);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Returns a copy taken under the lock, so callers can enumerate it while the guard thread
		/// changes the dictionary.
		/// </summary>
		public System.Collections.Generic.IEnumerable<ArmedFailure> GetArmedFailures()
		{
			lock (armedFailures)
            {
				return armedFailures.Values.ToArray();
			}
		}

		public GalveVio.LicensingInfo GetLicensingInfo()
		{
			if (!IsConnected)
			{
				throw new SdkConnectionException();
			}
			try
			{
				return this.sdk.GetLicensingInfo();
			}
			catch
			{
			}
			// null means the call threw.
			return null;
		}

		/// <summary>
		/// Only the newest queued snapshot is used, and it is treated as the complete set. Listed
		/// ids are created or updated, and ids not listed are removed. Example: held 1 and 2,
		/// snapshot 2 and 5 updates 2, creates 5 and fires it, and removes 1, calling its Trigger.
		/// </summary>
		private void ProcessArmedFailures()
		{
			lock (armedFailureUpdates)
            {
				if (!armedFailureUpdates.Any())
                {
					return;
                }
			}
			GalveVio.ArmedFailureData[] armedFailureData;
			lock (armedFailureUpdates)
			{
				armedFailureData = armedFailureUpdates.Last();
				armedFailureUpdates.Clear();
			}

			int[] ids = armedFailureData.Select(data => data.id).ToArray();

			List<ArmedFailure> created = new List<ArmedFailure>();
			List<ArmedFailure> removed = new List<ArmedFailure>();

			foreach (GalveVio.ArmedFailureData manyArmedFailure in armedFailureData)
            {
				lock (armedFailures)
                {
					// Failure ids are matched against the last pushed catalog; ids missing from it
					// are dropped.
					var fails = failures
						.Where(failure => manyArmedFailure.failures.Contains(failure.id))
						.ToArray();
					if (!armedFailures.ContainsKey(manyArmedFailure.id))
					{
						ArmedFailure newFailure = armedFailures[manyArmedFailure.id] = new ArmedFailure(manyArmedFailure.id, this, manyArmedFailure.condition, manyArmedFailure.triggered);
						newFailure.failures = fails;
						created.Add(newFailure);
					}
					else
                    {
						armedFailures[manyArmedFailure.id].IsActivated = manyArmedFailure.triggered;
						armedFailures[manyArmedFailure.id].failures = fails;
					}
				}
			}

			lock (armedFailures)
            {
				foreach (int dictionaryIndex in armedFailures.Keys.Where(key => !ids.Contains(key)).ToArray())
                {
					removed.Add(armedFailures[dictionaryIndex]);
					armedFailures.Remove(dictionaryIndex);
				}
			}

			// Events are raised after all locks are released, so handlers can call
			// GetArmedFailures without blocking.
			foreach (var createFailure in created)
            {
				createFailure.RaiseFired();
			}

			foreach (var removeFailure in removed)
			{
				removeFailure.Trigger();
            }
		}

		public void PushArmedFailures(GalveVio.ArmedFailureData[] data)
		{
			lock (armedFailureUpdates)
            {
				armedFailureUpdates.Enqueue(data);
            }
			// The wake lets ProcessArmedFailures run without waiting out the 500 ms.
			wakeEvent.Set();
		}

		public void pushAllFailures(GalveVio.Failure[] failures)
		{
			foreach (var failure in failures)
            {
				// Each failure gets this connection as extraInfo before the catalog is swapped in.
				failure.extraInfo = this;
            }

			this.failures = failures;
		}

		/// <summary>
		/// The server assigns the id. If a snapshot already added that id, no new object is made
		/// and RaiseFired is skipped; the existing entry is returned.
		/// </summary>
		internal ArmedFailure ArmFailure(GalveVio.FailureCondition condition, GalveVio.Failure[] failures)
		{
			if (!IsConnected)
			{
				throw new SdkConnectionException();
			}
			condition?.UpdateSecondsRemaining();
			string[] failureStrings = failures.Select(failure => failure.id).ToArray();
			int id = this.sdk.createArmedFailure(failureStrings, condition);

			ArmedFailure newFailure = null;
			lock (armedFailures)
            {
				if (!armedFailures.ContainsKey(id))
				{
					newFailure = armedFailures[id] = new ArmedFailure(id, this, condition, false);
					armedFailures[id].failures = failures;
				}
			}

			newFailure?.RaiseFired();

			return armedFailures[id];
		}

		internal void ResetArmedFailure(ArmedFailure armedFailure)
		{
			if (!IsConnected)
			{
				throw new SdkConnectionException();
			}
			// The server is addressed by the entry's failureId. The local dictionary changes only
			// when a later snapshot arrives.
			this.sdk.resetArmedFailure(armedFailure.failureId);
		}

		public bool CreateTcasConflict(int bearing, int range, int altitudeOffset)
		{
			if (!IsConnected)
			{
				throw new SdkConnectionException();
			}
			return this.sdk.createTCASConflict(bearing, range, altitudeOffset);
		}

		public bool CreateWindshear(bool enable, int strength)
		{
			if (!this.IsConnected)
			{
				throw new SdkConnectionException();
			}
			return this.sdk.createWindshear(enable, strength);
		}

		/// <summary>
		/// From here on, some calls skip the IsConnected check and use the channel directly, so
		/// errors from it reach the caller.
		/// </summary>
		public bool IsWindshearArmed()
		{
			return this.sdk.windshearArmed();
		}

		public void ClearWindshear()
		{
			this.sdk.clearWindshear();
		}

		public void SubscribeWeather(string requestId, string location, bool dynamic)
		{
			this.sdk.subscribeWeather(requestId, location, dynamic);
		}

		public void UnsubscribeWeather(string requestId)
		{
			this.sdk.unsubscribeWeather(requestId);
		}

		public void SetWeather(GalveVio.Weather.Observation observation)
		{
			this.sdk.setWeather(observation);
		}

		public void SetWeatherTheme(string theme)
		{
			this.sdk.setWeatherTheme(theme);
		}

		public void SetWeatherDynamicUpdateRate(uint rate)
		{
			this.sdk.setWeatherDynamicUpdateRate(rate);
		}

		public void pushWeather(string requestId, GalveVio.Weather.Observation observation)
		{
			// Raised on the callback thread that delivered the observation.
			this.WeatherReceived?.Invoke(requestId, observation);
		}

		public void CreateAiTraffic(GalveVio.RepositionData position, string model = null)
		{
			this.sdk.createAiTraffic(position, model);
		}

		public void RemoveAiTraffic(uint id)
		{
			this.sdk.removeAiTraffic(id);
		}

		public void RemoveAllCreatedAiTraffic()
		{
			this.sdk.removeAllCreatedAiTraffic();
		}

		/// <summary>
		/// Raised on the callback thread with the object as the server sent it.
		/// </summary>
		public void pushAiTrafficAdded(GalveVio.AiTrafficObject aiTrafficObject)
		{
			this.AiTrafficAdded?.Invoke(aiTrafficObject);
		}

		public void pushAiTrafficRemoved(uint id)
		{
			this.AiTrafficRemoved?.Invoke(id);
		}

		public bool SetUnusualAttitude(float pitch, float bank)
        {
			if (!this.IsConnected)
			{
				throw new SdkConnectionException();
			}
			return this.sdk.setUnusualAttitude(pitch, bank);
		}
	}
}
