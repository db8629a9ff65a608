/*
 * Acts as the per-session base of a WCF duplex SDK service. Each instance captures the calling
 * client's callback channel, takes a process-wide id and registers itself in a static id-to-client
 * map. Failure set add, change and remove events are wired once per type to one static handler.
 * Weather calls and AI traffic removal go to the simulator connection from
 * AircraftController.Instance, while subclasses supply the feature provider and the TCAS and
 * windshear operations.
 */
using System;
using System.Numerics;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Threading;
using System.Threading.Tasks;
using Timer = System.Timers.Timer;
using System.Collections.Concurrent;
using System.ServiceModel;
using System.Runtime.CompilerServices;

public abstract partial class SdkClientBase : IDisposable, IEnabledState, GalveVio.ISDK {
    private readonly GalveVio.ISDKCallback callback;
    private bool isEnabled = true;
    private readonly PairBase<int> subscribedIndices = PairBase.Create<int>();
    private readonly PairBase<(DataRefEntry Description, object Value)> pendingWrites = PairBase.Create<(DataRefEntry Description, object Value)>();
    private readonly ConcurrentStack<uint> aiTrafficIds = new ConcurrentStack<uint>();
    private readonly ConcurrentDictionary<int, DataRefEntry> dataRefsByIndex = new ConcurrentDictionary<int, DataRefEntry>();
    private readonly PairBase<FailureSet> armedFailures = PairBase.Create<FailureSet>();
    /// <summary>
    /// Registry shared by all instances and keyed by ClientId, so static code such as the failure
    /// handler can reach the registered clients.
    /// </summary>
    private static readonly ConcurrentDictionary<int, SdkClientBase> clients = new ConcurrentDictionary<int, SdkClientBase>();
    /// <summary>
    /// Advanced only through Interlocked.Increment, so the first client gets id 1.
    /// </summary>
    private static int lastClientId;
    private Task dataRefLoopTask;
    private Task failureLoopTask;
    private bool isPriorityClient;
    private readonly int clientId;
    private int updateSequence;

    /// <summary>
    /// The static constructor runs once per AppDomain, so each of the three events gets one
    /// subscription however many clients are created.
    /// </summary>
    static SdkClientBase() {
        FailureSet.FailureAdded += new FailureSet.FailureHandler(OnFailureSetChanged);
        FailureSet.FailureChanged += new FailureSet.FailureHandler(OnFailureSetChanged);
        FailureSet.FailureRemoved += new FailureSet.FailureHandler(OnFailureSetChanged);
    }

    protected SdkClientBase() {
        // OperationContext.Current is null outside a WCF operation, so constructing an instance
        // outside a service call would throw here.
        callback = OperationContext.Current.GetCallbackChannel<GalveVio.ISDKCallback>();
        // The atomic increment keeps ids distinct when sessions open at the same time: two racing
        // constructors get, for example, 1 and 2.
        clientId = Interlocked.Increment(ref lastClientId);
        // The indexer adds the entry, or replaces any entry already stored under the same id.
        clients[ClientId] = this;
    }

    public int ClientId {
        get {
            return clientId;
        }
    }

    protected abstract IFeatureProvider CreateSdkHandle();

    public abstract bool createTCASConflict(int distance, int verticalSeparation, int bearing);

    public abstract bool createWindshear(bool earlyDetection, int passingAltitude);

    public abstract void clearWindshear();

    public abstract bool windshearArmed();

    /// <summary>
    /// The parameterless form delegates to the overload with the argument 1.
    /// </summary>
    public void Subscribe() {
        Subscribe(1);
    }

    public void setSDKPriorityMode(bool isPrioritySDKClient) {
        isPriorityClient = isPrioritySDKClient;
    }

    public void setWeather(GalveVio.Weather.Observation observation) {
        AircraftController.Instance.GetSimConnection().SetWeather(observation);
    }

    public void setWeatherTheme(string theme) {
        AircraftController.Instance.GetSimConnection().SetWeatherTheme(theme);
    }

    public void setWeatherDynamicUpdateRate(uint updateRate) {
        AircraftController.Instance.GetSimConnection().SetWeatherDynamicUpdateRate(updateRate);
    }

    private void PushAiTrafficId(uint id) {
        // ConcurrentStack lets several threads push ids safely, and the last id pushed is the
        // first one popped.
        aiTrafficIds.Push(id);
    }

    public void removeAiTraffic(uint id) {
        AircraftController.Instance.GetSimConnection().RemoveAiTraffic(id);
    }
}
