/*
 * Connects to a host through HostBridge, using one-shot subscriptions on fixed channel names for
 * the handshake, name resends and unsubscribing. The constructor draws a random 32-bit id and
 * wires the handshake notification. It then starts InitAsync on the thread pool without awaiting
 * it, so the object is returned before initialization finishes. A handshake payload replaces the
 * VariableNames set, which gates PublishValue and IsKnownVariable; PublishValue also requires
 * IsReady. OnTaskEnded ends the session whatever the task's outcome.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

public sealed partial class BridgeClient : IDisposable
{
    public const int MaxRetries = 3;

    /// <summary>
    /// Random per instance and may be any int, negative included.
    /// </summary>
    private readonly int _id;
    private FrameCursor _datFileReader;
    private MessageChannel _dllPipeWriter;
    private MessageChannel _phidgetPipeWriter;

    private MessageChannel _eventPipeWriter;
    private MessageChannel _lvarPipeWriter;
    private readonly HostBridge fsuipc;
    private readonly OneShotSubscription<int> _varNamesResendAwaiter;
    private OneShotSubscription<int> _requestIdAwaiter;
    private readonly OneShotSubscription<DateStruct> _handshakeAwaiter;
    private OneShotSubscription<IntSize> _wasmPipeAwaiter;
    private readonly OneShotSubscription<int> _unsubscribeAwaiter;

    private TaskCompletionSource<int> _kickTcs;
    public event EventHandler<HashSet<string>> NamesReceived;
    internal event EventHandler<Dictionary<string, object>> ValuesReceived;
    public event EventHandler<Version> VersionReceived;
    public event EventHandler<ConnectionEventArgs> StateChanged;
    internal int LatestRevision { get; private set; } = -1;
    /// <summary>
    /// Auto-reset, so each Set releases at most one waiting thread.
    /// </summary>
    private readonly System.Threading.EventWaitHandle _varNamesAddedOrRemoved;
    public Version ProtocolVersion { get; private set; } = new Version();
    public HashSet<string> VariableNames { get; private set; } = new HashSet<string>();
    /// <summary>
    /// Concurrent maps, so they can be read and written from the background initialization and from
    /// notification callbacks.
    /// </summary>
    private readonly ConcurrentDictionary<string, int> _variablesOwnedByEventPipe = new ConcurrentDictionary<string, int>();
    private readonly ConcurrentDictionary<string, LVarSpec> _variablesOwnedByLVarPipe = new ConcurrentDictionary<string, LVarSpec>();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public BridgeClient(HostBridge fsuipc)
    {
        this.fsuipc = fsuipc;
        using (var randomNumberGenerator = System.Security.Cryptography.RandomNumberGenerator.Create())
        {
            // Four random bytes are reinterpreted in place as one int to fill _id.
            var randomNumber = new byte[4];
            randomNumberGenerator.GetBytes(randomNumber);
            unsafe
            {
                fixed (byte* p = randomNumber)
                    _id = *((int*)p);
            }
        }
        _datFileReader = new FrameCursor(Array.Empty<VariableInfo>());
        this._varNamesResendAwaiter = new OneShotSubscription<int>(this.fsuipc, $"GalbeRia:P3DModule:VarNamesResend");
        this._handshakeAwaiter = new OneShotSubscription<DateStruct>(this.fsuipc, $"GalbeRia:P3DModule:Handshake");
        this._unsubscribeAwaiter = new OneShotSubscription<int>(this.fsuipc, $"GalbeRia:P3DModule:Unsubscribe");
        this._handshakeAwaiter.Received += _handshakeAwaiter_OnNotification;
        _varNamesAddedOrRemoved = new System.Threading.EventWaitHandle(false, EventResetMode.AutoReset);
        // Fire-and-forget: exceptions from InitAsync are not observed here.
        _ = Task.Run(InitAsync);
    }

    public bool IsReady { get; private set; }
    public bool IsHandshakeComplete { get; private set; }
    public bool IsDisposed { get; private set; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RequestVarNamesResend()
    {
        // Publishes a fixed value of 1 on the resend channel.
        _varNamesResendAwaiter.Publish(1);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ProcessHandshake(byte[] token)
    {
        // The payload is a run of null-terminated strings; for example "ab\0c\0" yields "ab" at
        // i=0, then i=3 yields "c", and i=5 ends the loop. Duplicate names collapse in the set.
        var variables = new HashSet<string>();
        unsafe
        {
            fixed (byte* b = token)
            {
                var p = (sbyte*)b;
                var i = 0;
                while (i < token.Length)
                {
                    var str = new string(p + i);
                    i += (str.Length + 1);
                    variables.Add(str);
                }
            }
        }
        // The whole set is replaced rather than mutated, so a reader holding the old reference
        // keeps a consistent snapshot.
        this.VariableNames = variables;

        // Signals a waiter before subscribers are notified.
        this._varNamesAddedOrRemoved.Set();
        NamesReceived?.Invoke(this, variables);
    }

    public void PublishValue<T>(string variableName, T value)
    {
        // Calls made before the client is ready, or for names the handshake did not list, are
        // silently dropped.
        if (!IsReady)
            return;
        if (!VariableNames.Contains(variableName))
            return;
        using (var frameWriter = new FrameWriter())
        {
            frameWriter.Write(variableName, value);
            // Every value goes out on the LVar pipe as one encoded frame.
            _lvarPipeWriter.Publish(frameWriter.ToBytes());
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Transaction BeginTransaction()
    {
        return new Transaction(this);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public PropertyAccessor<T> CreateAccessor<T>(string variableName)
    {
        return new PropertyAccessor<T>(this, variableName);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnTaskEnded(Task task)
    {
        // Runs for any finished task, whether it faulted, was cancelled or completed.
        EndSession();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool IsKnownVariable(string variableName)
    {
        return VariableNames.Contains(variableName);
    }
}
