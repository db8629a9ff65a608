/*
 * Wraps a duplex WCF link to a simulator SDK: it implements ISDKCallback to receive calls from the
 * service and passes weather, windshear and AI traffic requests straight to the sdk proxy. The
 * constructor creates empty stores for data references, armed failures and queued updates, then
 * starts a background guard thread before any connection exists. Because the class attribute turns
 * off synchronization-context marshalling, WCF callbacks can run on service threads alongside the
 * guard thread and callers.
 */
using GalveVio;
using GalveVio.Weather;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Threading;

[CallbackBehavior(UseSynchronizationContext = false)]
internal partial class ProSimConnectClient : 
  IDisposable,
  ISDKCallback
{
  public const int GuardIntervalSeconds = 2;
  private bool disposed;
  private Thread guardThread;
  private string host;
  private ISDK sdk;
  private int retryCount;
  private bool isReady;
  private readonly Dictionary<int, DataRef> dataRefs;
  private Dictionary<int, ArmedFailure> armedFailures;
  private Queue<ArmedFailureData[]> pendingArmedFailures;
  private Failure[] failures;
  /// <summary>
  /// Starts unsignaled; each Set releases one waiting thread and then resets on its own.
  /// </summary>
  private readonly AutoResetEvent guardSignal;
  private object syncRoot;
  private Queue<Dictionary<int, object>> pendingUpdates;
  private ProSimConnectClient.SdkStateHandler connectedHandler;
  private ProSimConnectClient.SdkStateHandler disconnectedHandler;
  private ProSimConnectClient.SdkStateHandler pausedHandler;
  private ProSimConnectClient.SdkStateHandler resumedHandler;
  private ProSimConnectClient.WeatherPushedHandler weatherPushedHandler;
  private ProSimConnectClient.AiTrafficHandler aiTrafficAddedHandler;
  private ProSimConnectClient.AiTrafficRemovedHandler aiTrafficRemovedHandler;

  public bool IsReady
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get => this.isReady;
    // The setter is private, so only this class can change readiness.
    [MethodImpl(MethodImplOptions.NoInlining)] private set => this.isReady = value;
  }

  public ProSimConnectClient()
  {
    this.dataRefs = new Dictionary<int, DataRef>();
    this.armedFailures = new Dictionary<int, ArmedFailure>();
    this.pendingArmedFailures = new Queue<ArmedFailureData[]>();
    // An empty array rather than null, so the list can be enumerated before any failures are
    // known.
    this.failures = new Failure[0];
    this.guardSignal = new AutoResetEvent(false);
    this.syncRoot = new object();
    this.pendingUpdates = new Queue<Dictionary<int, object>>();
    // IsBackground lets the process exit without waiting for this loop; the thread starts as soon
    // as the object is built, before Connect.
    this.guardThread = new Thread(new ThreadStart(this.RunGuardLoop))
    {
      IsBackground = true,
      Name = "ProsimConnect guard"
    };
    this.guardThread.Start();
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Connect() => this.Connect("127.0.0.1", true);

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void Dispose() => this.disposed = true;

  [MethodImpl(MethodImplOptions.NoInlining)]
  public bool IsWindshearArmed() => this.sdk.windshearArmed();

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void ClearWindshear() => this.sdk.clearWindshear();

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void UnsubscribeWeather(string requestId) => this.sdk.unsubscribeWeather(requestId);

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void SetWeather(Observation observation) => this.sdk.setWeather(observation);

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void SetWeatherTheme(string theme) => this.sdk.setWeatherTheme(theme);

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void SetWeatherDynamicUpdateRate(uint rate) => this.sdk.setWeatherDynamicUpdateRate(rate);

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void RemoveAiTraffic(uint id) => this.sdk.removeAiTraffic(id);

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void RemoveAllCreatedAiTraffic() => this.sdk.removeAllCreatedAiTraffic();

  public delegate void SdkStateHandler();

  public delegate void AiTrafficHandler(AiTrafficObject aiTrfTrafficObject);

  public delegate void AiTrafficRemovedHandler(uint id);

  public delegate void WeatherPushedHandler(string requestId, Observation observation);
}
