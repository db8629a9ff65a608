/*
 * Adapts an aircraft datalink for the simulator. The constructor copies the auth token, server
 * host, API key and both retry values from an AcarsClient into the inherited State, then hooks six
 * base callbacks to this class's handlers. Field parsing and raw sends go to the SimulatorHost
 * singleton.
 */
namespace ZenreVio.Simulation
{
    partial class AcarsLink : DatalinkBase
    {
        private readonly PageCache commErrorPage = new PageCache("ACARS COMM ERROR", true);

        internal AcarsLink(AcarsClient client, Aircraft aircraft) : base(aircraft, InvokeBridge.Bridge)
        {
            State.AuthToken = client.AuthToken;
            State.ServerHost = client.ServerHost;
            State.ApiKey = client.ApiKey;
            State.MaxRetries = client.MaxRetries;
            // Both the retry limit and the current count are copied, so a new link continues from
            // the client's count instead of starting at zero.
            State.RetryCount = client.RetryCount;

            ConnectedCallback += OnConnected;
            DisconnectedCallback += OnDisconnected;
            MessageReceivedCallback += OnMessageReceived;
            StatusCallback += OnStatus;
            TimeoutCallback += OnTimeout;
            RequestCallback += OnRequest;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ParseField(string text)
        {
            return SimulatorHost.Instance.ParseField(text);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void SendRaw(string text)
        {
            SimulatorHost.Instance.SendRaw(text);
        }
    }
}
