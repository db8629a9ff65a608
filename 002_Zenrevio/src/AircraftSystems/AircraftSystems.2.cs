/*
 * Runs one WCF duplex session per client and keeps every live session in a static table under a
 * unique integer id. The constructor captures the client's callback channel, registers the
 * session, calls Initialize, and pushes any command requests that already exist. It then starts
 * two background loops, one for data refs and one for commands. Shared CommandRequest change
 * events are hooked once for the whole type. DataRefSubscription pairs a data ref definition with
 * its polling interval.
 */
using System;
using System.Linq;
using System.Threading;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using GalveVio;
using System.Collections.Concurrent;
using System.Threading.Tasks;
namespace AircraftSystems
{
[ServiceBehavior(MaxItemsInObjectGraph = 1000000000, ConcurrencyMode = ConcurrencyMode.Multiple, InstanceContextMode = InstanceContextMode.PerSession, UseSynchronizationContext = false)]
partial class SdkService : IDisposable, IConnectionCheck, ISDK
{
private ISDKCallback _callback;
/// <summary>
/// Static and shared by all sessions, so code without a session reference can reach each open
/// client by its id.
/// </summary>
private static readonly ConcurrentDictionary<int,SdkService> _sessions= new ConcurrentDictionary<int,SdkService>();
private static int _sessionCounter;
private Task _dataRefTask;
private Task _commandTask;
private bool _isActive = true;
private bool _priorityMode;
private readonly int _sessionId;
private AsyncQueue<int> _pendingDataRefIds = AsyncQueue.Create<int>();
private AsyncQueue<ValueTuple<DataRefSubscription,object>> _pendingWrites= AsyncQueue.Create<ValueTuple<DataRefSubscription,object>>();
private ConcurrentDictionary<int,DataRefSubscription> _subscriptions = new ConcurrentDictionary<int,DataRefSubscription>();
private AsyncQueue<CommandRequest> _pendingCommands = AsyncQueue.Create<CommandRequest>();
public int SessionId
{
[MethodImpl(MethodImplOptions.NoInlining)]
get { return _sessionId; }
}
/// <summary>
/// A static constructor runs once per type, so the three CommandRequest events are hooked a single
/// time for all sessions, all to one handler.
/// </summary>
static SdkService()
{
CommandRequest.Added  +=OnCommandRequestChanged;
CommandRequest.Changed  +=OnCommandRequestChanged;
CommandRequest.Removed  +=OnCommandRequestChanged;
}
public SdkService()
{
// This only works inside a service call, because OperationContext.Current is null outside one.
_callback = OperationContext.Current.GetCallbackChannel<GalveVio.ISDKCallback>();
// Interlocked.Increment keeps ids unique when sessions open at the same time; the first session
// gets id 1.
_sessionId = Interlocked.Increment(ref _sessionCounter);
_sessions[SessionId] = this;
Initialize();
// Requests that exist before this session opens would otherwise wait for the next change event.
if (CommandRequest.GetAll().Any())
{
NotifyCommandRequests();
}
_dataRefTask = Task.Run(ProcessDataRefsAsync);
_commandTask = Task.Run(ProcessCommandsAsync);
}
[MethodImpl(MethodImplOptions.NoInlining)]
public void Subscribe()
{
}
[MethodImpl(MethodImplOptions.NoInlining)]
public void clearWindshear()
{
HandlerInfo.ClearWindshear();
}
[MethodImpl(MethodImplOptions.NoInlining)]
public bool windshearArmed()
{
return HandlerInfo.IsWindshearArmed;
}
[MethodImpl(MethodImplOptions.NoInlining)]
public void setSDKPriorityMode(bool v)
{
_priorityMode = v;
}
}
partial class DataRefSubscription
{
private readonly TimeSpan _interval;
private readonly DataRefDefinition _dataRef;
internal TimeSpan Interval
{
[MethodImpl(MethodImplOptions.NoInlining)]
get { return _interval; }
}
internal DataRefDefinition DataRef
{
[MethodImpl(MethodImplOptions.NoInlining)]
get { return _dataRef; }
}
internal object LastValue;
private bool _firstUpdate = true;
public DataRefSubscription(DataRefDefinition dataRef, int intervalMs)
{
_dataRef = dataRef;
// The interval is given in milliseconds, so a value of 250 becomes 0.25 seconds.
_interval = TimeSpan.FromMilliseconds((double)intervalMs);
}
}
}
