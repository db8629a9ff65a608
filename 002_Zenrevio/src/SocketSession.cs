using System;
using System.IO;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

internal partial class SocketSession : IDisposable
{
    private readonly string name;

    private readonly ConfigIndex endpoint;

    private readonly PayloadEncoder encoder;

    private readonly Action connectedCallback;

    private readonly Action<Exception> errorCallback;

    private Stream dataStream;

    private CancellationTokenSource cancellation;

    private OutboundQueue outboundQueue;

    private bool disposed;

    private readonly MessageDispatcher dispatcher;

    /// <summary>
    /// Holds byte buffers for a PairBase pair.
    /// </summary>
    private readonly PairBase<byte[]> pendingBuffers = PairBase.Create<byte[]>();

    private readonly PairBase<SystemMetrics> pendingMetrics = PairBase.Create<SystemMetrics>();

    private int sequence = -1;

    private SocketSession(string name, ConfigIndex endpoint, PayloadEncoder encoder, Action connectedCallback, Action<Exception> errorCallback, MessageDispatcher dispatcher)
    {
        this.name = name;
        this.endpoint = endpoint;
        this.encoder = encoder;
        this.connectedCallback = connectedCallback;
        this.errorCallback = errorCallback;
        this.dispatcher = dispatcher;
    }

    public string Name
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.name;
        }
    }

    public ConfigIndex Endpoint
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.endpoint;
        }
    }

    public PayloadEncoder Encoder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.encoder;
        }
    }

    public Action ConnectedCallback
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.connectedCallback;
        }
    }

    public Action<Exception> ErrorCallback
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.errorCallback;
        }
    }

    public Stream DataStream
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return dataStream;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            dataStream = value;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private uint NextSequence()
    {
        // Starts at -1 so the first message gets 0. Increment is atomic, so concurrent Send calls
        // never share a number; after int.MaxValue it wraps negative, which the uint cast turns
        // into 2147483648 onward.
        return (uint)Interlocked.Increment(ref this.sequence);
    }

    /// <summary>
    /// The record is dispatched locally before queuing, so listeners see it even while no queue
    /// exists and nothing is sent.
    /// </summary>
    internal void Send<T0>(T0 payload)
    {
        PackedRecord2<T0> record = new PackedRecord2<T0>(this.Encoder.ChannelId, payload, this.NextSequence());
        this.dispatcher.Dispatch<T0>(record, null, null);
        // Read once into a local so a concurrent swap to null between the check and Enqueue cannot
        // throw.
        OutboundQueue queue = this.outboundQueue;
        if (queue != null)
        {
            queue.Enqueue<T0>(record);
        }
    }

    internal void Send<T0, T1>(T0 payload, T1 context)
    {
        PackedRecord2<T0> record = new PackedRecord2<T0>(this.Encoder.ChannelId, payload, this.NextSequence());
        this.dispatcher.Dispatch<T0>(record, context, null);
        OutboundQueue queue = this.outboundQueue;
        if (queue != null)
        {
            queue.Enqueue<T0, T1>(record, context);
        }
    }

    internal void Send<T0, T1>(T0 payload, T1 context, byte[] data)
    {
        PackedRecord2<T0> record = new PackedRecord2<T0>(this.Encoder.ChannelId, payload, this.NextSequence());
        this.dispatcher.Dispatch<T0>(record, context, data);
        OutboundQueue queue = this.outboundQueue;
        if (queue != null)
        {
            queue.Enqueue<T0, T1>(record, context, data);
        }
    }

    /// <summary>
    /// Pins the array so the GC cannot move it while the structure is copied out; data must hold at
    /// least the marshalled size of T0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private unsafe T0 ReadStructure<T0>(byte[] data)
    {
        fixed (byte* ptr = data)
        {
            return (T0)((object)Marshal.PtrToStructure((IntPtr)(void*)ptr, typeof(T0)));
        }
    }

    /// <summary>
    /// Tries the configured mode, then falls back Auto -&gt; IPv6 loopback -&gt; IPv4 loopback
    /// -&gt; Auto. A fallback happens only when the host is already the default for that step, so
    /// an explicit host's failure propagates instead of being silently replaced.
    /// </summary>
    public void ResolveEndpoint()
    {
        if (this.Endpoint.Mode == AddressMode.Auto)
        {
            try
            {
                this.Connect();
                return;
            }
            catch when (string.IsNullOrEmpty(this.Endpoint.Host) || string.Equals(this.Endpoint.Host, "."))
            {
                this.Endpoint.Mode = AddressMode.IPv6;
                this.Endpoint.Host = "::1";
                this.Endpoint.Port = this.GetDefaultPort(true);
            }
        }
        if (this.Endpoint.Mode == AddressMode.IPv6)
        {
            try
            {
                // int.Parse throws on a non-numeric or empty port; inside the try, that counts as
                // a failed attempt and can trigger the next fallback.
                int port = int.Parse(this.Endpoint.Port);
                this.ConnectTo(this.Endpoint.Host, port, AddressFamily.InterNetworkV6);
                return;
            }
            catch when (string.Equals(this.Endpoint.Host, "::1"))
            {
                this.Endpoint.Mode = AddressMode.IPv4;
                this.Endpoint.Host = "127.0.0.1";
                this.Endpoint.Port = this.GetDefaultPort(false);
            }
        }
        if (this.Endpoint.Mode == AddressMode.IPv4)
        {
            try
            {
                int port = int.Parse(this.Endpoint.Port);
                this.ConnectTo(this.Endpoint.Host, port, AddressFamily.InterNetwork);
                return;
            }
            catch when (string.Equals(this.Endpoint.Host, "127.0.0.1"))
            {
                // After IPv4 loopback fails, the endpoint is reset to Auto with host "." and an
                // empty port, and the final Connect's exception reaches the caller.
                this.Endpoint.Mode = AddressMode.Auto;
                this.Endpoint.Host = ".";
                this.Endpoint.Port = string.Empty;
            }
        }
        this.Connect();
    }
}
