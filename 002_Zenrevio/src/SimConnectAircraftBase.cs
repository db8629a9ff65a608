/*
 * Keeps a connection to a simulator host and holds the latest user-aircraft data, weather
 * observations and AI traffic records. The constructor builds Config through the abstract
 * CreateAircraftState and then runs StartConnectionAsync on the thread pool. ConnectToSimulator
 * drops any earlier connection and builds the HostBridge, BridgeClient and MessagePump trio. It
 * then wires link and system-event handlers, registers periodic data requests and toggle relays,
 * calls OnSimulatorReady and waits in the background for the ready event. Derived classes supply
 * the flight controls and readings through the abstract members.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using GalveVio;
using GalveVio.Weather;

public abstract partial class SimConnectAircraftBase<T0, T1> : IDisposable, IDrawTarget, IAircraftState where T0 : AircraftData, new() where T1 : AircraftState {

	/// <summary>
	/// Set once by the constructor and exposed read-only through IsStandalone.
	/// </summary>
	private readonly bool isStandalone;

	protected bool IsEnabled;
	/// <summary>
	/// Cleared in the finally block of ConnectToSimulator, so it ends false whether setup succeeds
	/// or throws.
	/// </summary>
	private bool isConnecting;
	protected bool IsFrozen;
	private bool isRepositioning;

	protected double? cachedDoubleValue;
	private uint? cachedUintValue;
	readonly string appName = "SimConnect";
	protected HostBridge simConnect;
	protected BridgeClient simSession;
	protected MessagePump messagePump;
	private CancellationTokenSource cancellationSource;
	protected Stopwatch uptimeWatch = Stopwatch.StartNew();
	protected bool IsWeatherActive;
	private string aircraftType = "Commercial Airliner";
	private AircraftSubscription aircraftSubscription = new AircraftSubscription();
	protected bool[] SwitchStates;
	public bool[] SwitchFlags = new bool[] { true, true };

	private Stopwatch frameTimer = Stopwatch.StartNew();
	protected T0 Aircraft = new T0();
	Observation currentWeather, pendingWeather;
	public GalveVio.Weather.Observation GetCurrentWeather() => currentWeather;
	private void SetCurrentWeather(GalveVio.Weather.Observation value) => currentWeather = value;
	public GalveVio.Weather.Observation GetPendingWeather() => pendingWeather;
	private void SetPendingWeather(GalveVio.Weather.Observation value) => pendingWeather = value;

	public string GetAppName() => appName;

	private double simulationRate = 1.0;
	string aircraftTitle;
	public string AircraftTitle { get => aircraftTitle; set => aircraftTitle = value; }

	Version hostVersion;
	public Version HostVersion { get => hostVersion; set => hostVersion = value; }

	Version sdkVersion;
	public Version SdkVersion { get => sdkVersion; set => sdkVersion = value; }
	public event Action<AiTrafficObject> trafficObjectHandlers;
	public event Action<uint> selectorHandlers;
	public abstract double CurrentValue { get; set; }

	/// <summary>
	/// Object-added events only enqueue ids here, and the ids are not resolved into traffic objects
	/// at that point. These concurrent collections allow event callbacks to write while other code
	/// reads.
	/// </summary>
	private readonly ConcurrentQueue<UInt32> pendingObjectIds = new ConcurrentQueue<UInt32>();
	private readonly ConcurrentDictionary<UInt32, AiTrafficObject> aiTrafficObjects = new ConcurrentDictionary<UInt32, AiTrafficObject>();

	private readonly ConcurrentDictionary<UInt32, ChannelBase2> trafficStates = new ConcurrentDictionary<UInt32, ChannelBase2>();

	protected T1 Config;

	private double elapsedSeconds;
	private double cachedValue;
	protected ConnectionStatus NavCourse;
	private FuelTankLevels dataBlock;
	private FreezeFlagRecord clientData;
	private SensorValueSet forecast = new SensorValueSet();
	private StationNames connectionEvents = new StationNames();
	/// <summary>
	/// A plain Dictionary keyed by object id, pairing each contact with a DateTime.
	/// </summary>
	private Dictionary<UInt32, Tuple<DateTime, TcasContact>> lastSeenObjects = new Dictionary<UInt32, Tuple<DateTime, TcasContact>>();
	private bool isPauseActive;
	private bool isSoundActive;
	/// <summary>
	/// Reports false while no session exists, so it is safe to read before the first connection
	/// attempt.
	/// </summary>
	public bool IsConnected => simSession?.IsReady ?? false;
	/// <summary>
	/// Falls back to an empty Version, which compares as 0.0, when no session exists.
	/// </summary>
	public Version SimVersion => simSession?.ProtocolVersion ?? new Version();

	private string lastMessage;
	private bool isInitialized;
	private bool isDisposed;
	private bool isStarted;
	private bool isTcasEnabled;
	private AircraftPosition2 jetway;

	public bool IsStandalone => isStandalone;

	public string AircraftType { get => aircraftType; set => aircraftType = value; }

	/// <summary>
	/// Config is assigned before the connection task starts, so that task never observes a null
	/// Config. CreateAircraftState runs during base construction, before any derived constructor
	/// body, so an override must not depend on derived fields set there.
	/// </summary>
	protected SimConnectAircraftBase(bool standalone) {
		isStandalone = standalone;

		Config = CreateAircraftState();
		Task.Run(StartConnectionAsync);
	}

	public abstract double IASAcceleration();
	public abstract double getVisibility();
	public abstract double radioAlt();
	public abstract void setEngineFailure(int side, bool failed);
	public abstract void setFlaps(int detent);
	public abstract void setFuelCutoff(int engine, bool open, bool enforce);
	public abstract bool setRadioFreq(BeldaLor.RadioIDEnum radio, string value, bool active);
	public abstract void setSpoiler(float amount, bool arm);
	public abstract void setThrottlePosition(int engine, double value);
	public abstract void setElevator(double value);
	protected abstract T1 CreateAircraftState();
	protected abstract bool IsReadyToUpdate();
	protected abstract void PublishTcasTraffic(Dictionary<string, BeldaLor.TCASAircraft> traffic);
	protected abstract double GetCurrentFuelFlow();

	protected virtual void ConnectToSimulator() {
		// Tears down any previous bridge first, so calling this again replaces the connection
		// instead of stacking a second set of handlers.
		ShutdownSimConnect();
		try {
			// This auto-reset handle is passed into the connection and later awaited by
			// WaitForReadyAsync. The handle resets after releasing a single waiter.
			var readyEvent = new EventWaitHandle(false, EventResetMode.AutoReset);
			simConnect = new HostBridge(ConnectionBase.Create("GalbeRia", IntPtr.Zero, 0, readyEvent, 0, SimulatorVersion.FSX_SP2));
			simSession = new BridgeClient(simConnect);
			messagePump = new MessagePump(simConnect, simSession);
			simConnect.Link.OpenReceived += OnSimConnectOpen;
			simConnect.Link.QuitReceived += OnSimConnectQuit;
			simConnect.Link.DataReceived += OnSimConnectQuit;
			simConnect.Link.ObjectReceived += OnReferenceValuesReceived;
			simConnect.Link.FrameReceived += aircraftSubscription.OnFrame;
			simConnect.Link.ExceptionReceived += OnSimConnectException;

			simConnect.SubscribeSystemEvent("Pause", HandlePauseEvent);
			simConnect.SubscribeSystemEvent("Sound", HandleSoundEvent);
			simConnect.SubscribeSystemEvent("ObjectAdded", HandleObjectAdded);
			simConnect.SubscribeSystemEvent("ObjectRemoved", HandleObjectRemoved);

			simConnect.DrawFrame();

			// The same data type is requested twice, once per sim frame and once per second, and
			// both feed OnAircraftDataReceived.
			simConnect.RequestData<T0>(ObjectScope.USER, RequestPeriod.SIM_FRAME, OnAircraftDataReceived);
			simConnect.RequestData<T0>(ObjectScope.USER, RequestPeriod.SECOND, OnAircraftDataReceived);

			simConnect.RequestData<SensorValueSet>(ObjectScope.USER, RequestPeriod.SECOND, SetForecast);
			simConnect.RequestData<StationNames>(ObjectScope.USER, RequestPeriod.SECOND, SetSecondaryForecast);

			// The registry is emptied before the six toggle events are registered, each with its
			// own pair of state callbacks.
			InvokeRelay.ClearRegistry();
			InvokeRelay.InvokeWithCallbacks("TOGGLE_FUEL_VALVE_ENG1", IsPrimarySwitchOn, IsToggleZeroOn);
			InvokeRelay.InvokeWithCallbacks("TOGGLE_FUEL_VALVE_ENG2", IsSecondarySwitchOn, IsToggleOneOn);
			InvokeRelay.InvokeWithCallbacks("TOGGLE_NAV_LIGHTS", IsTertiarySwitchOn, IsFlagZeroSet);
			InvokeRelay.InvokeWithCallbacks("TOGGLE_TAXI_LIGHTS", IsQuaternarySwitchOn, IsFlagOneSet);
			InvokeRelay.InvokeWithCallbacks("TOGGLE_WING_LIGHTS", IsQuinarySwitchOn, IsFlagTwoSet);
			InvokeRelay.InvokeWithCallbacks("TOGGLE_BEACON_LIGHTS", IsSenarySwitchOn, IsFlagFourSet);
			OnSimulatorReady();

			// A new cancellation source is created only on the success path. The catch block
			// returns without replacing it.
			cancellationSource = new CancellationTokenSource();
			Task.Run(() => WaitForReadyAsync(readyEvent));
			return;
		}
		catch (Exception ex) {
			// On failure, the title and both versions are nulled so that stale values from an
			// earlier session are not reported.
			Logger.Current.Log("Simconnect init", ex);
			AircraftTitle = null;
			HostVersion = null;
			SdkVersion = null;
			return;
		}
		finally {
			isConnecting = false;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected virtual void OnSimulatorReady() { }

	/// <summary>
	/// Any nonzero state counts as active, so 1 sets the flag and 0 clears it.
	/// </summary>
	private void HandlePauseEvent(uint state) => isPauseActive = state != 0u;
	private void HandleSoundEvent(uint state) => isSoundActive = state != 0u;

	/// <summary>
	/// Each update replaces Aircraft wholesale, marks weather as active and clears jetway. Relays
	/// are then dispatched against the current bridge, so toggle callbacks run after fresh data
	/// arrives.
	/// </summary>
	protected virtual void OnAircraftDataReceived(T0 data) {
		Aircraft = data;
		IsWeatherActive = true;
		jetway = null;
		InvokeRelay.Dispatch(simConnect);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void HandleObjectAdded(uint objectId) => pendingObjectIds.Enqueue(objectId);

	/// <summary>
	/// The traffic entry is removed before subscribers are told the id. When no handler is
	/// attached, the null-conditional call does nothing.
	/// </summary>
	private void HandleObjectRemoved(uint objectId) {
		RemoveTraffic(objectId);
		selectorHandlers?.Invoke(objectId);
	}
}
