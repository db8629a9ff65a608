using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Dispatch
{
    /// <summary>
    /// Datalink client for ACARS traffic. Each event handler and the Exchange override delegate to
    /// the handler returned for a fixed index, cast to the matching private delegate type below.
    /// </summary>
    internal class AcarsClient : DatalinkClientBase
    {
        private readonly CommError commError = new CommError("ACARS COMM ERROR", true);

        /// <summary>
        /// The base constructor runs before any line here. Anything it raises happens before the
        /// handlers below are subscribed and reaches none of them.
        /// </summary>
        internal AcarsClient(AcarsSettings settings, PilotInputBridge input) :
            base(input, MessageKind.Acars)
        {
            // AcarsConfig is written through its type name, so these are shared values, not per
            // instance. Creating a second client overwrites the settings of the first.
            AcarsConfig.ServerAddress = settings.ServerAddress;
            AcarsConfig.ServerPort = settings.ServerPort;
            AcarsConfig.LogonCode = settings.LogonCode;
            AcarsConfig.Callsign = settings.Callsign;
            AcarsConfig.StationId = settings.StationId;
            // Each event is bound to exactly one private handler. Changing a handler's parameter
            // list means changing the event type and its delegate below together.
            ConnectionLost += new Action(OnConnectionLost);
            ConnectionRestored += new Action(OnConnectionRestored);
            PageLoaded += new Action<int, Dictionary<string, string>>(OnPageLoaded);
            MessageReceived += new Action<string>(OnMessageReceived);
            Disconnected += new Action(OnDisconnected);
            MessageSent +=
                new Action<string, string, ReadyCheck>(OnMessageSent);
        }

        private void OnMessageReceived(string message)
        {
            // The cast to MessageReceivedHandler throws InvalidCastException if the returned
            // delegate has another signature. The bare rethrow keeps the original stack trace.
            try
            {
                ((MessageReceivedHandler)Module1.Invoke.Invoke(969))(this, message);
            }
            catch
            {
                throw;
            }
        }

        private void OnDisconnected()
        {
            try
            {
                ((DisconnectedHandler)Module1.Invoke.Invoke(970))(this);
            }
            catch
            {
                throw;
            }
        }

        private void OnMessageSent(string station, string message, ReadyCheck ready)
        {
            try
            {
                ((MessageSentHandler)Module1.Invoke.Invoke(971))(this, station, message, ready);
            }
            catch
            {
                throw;
            }
        }

        private void OnConnectionLost()
        {
            try
            {
                ((ConnectionLostHandler)Module1.Invoke.Invoke(972))(this);
            }
            catch
            {
                throw;
            }
        }

        private void OnConnectionRestored()
        {
            try
            {
                ((ConnectionRestoredHandler)Module1.Invoke.Invoke(973))(this);
            }
            catch
            {
                throw;
            }
        }

        private void OnPageLoaded(int page, Dictionary<string, string> fields)
        {
            try
            {
                ((PageLoadedHandler)Module1.Invoke.Invoke(974))(this, page, fields);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Unlike the handlers above, lookups go to the shared BridgeHost instance, so every client
        /// resolves keys against the same store.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string Resolve(string key)
        {
            return BridgeHost.Instance.Resolve(key);
        }

        public override string Exchange(string station, string request, string payload)
        {
            // Returns whatever the ExchangeHandler returns, unchanged. Exceptions pass to the
            // caller as they are.
            try
            {
                return ((ExchangeHandler)Module1.Invoke.Invoke(975))(this, station, request, payload);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Writes go to the same shared BridgeHost instance as Resolve.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Store(string value)
        {
            BridgeHost.Instance.Store(value);
        }

        /// <summary>
        /// These signatures must match the delegates returned for indices 969 to 975, or the casts
        /// above fail at run time.
        /// </summary>
        private delegate void MessageReceivedHandler(AcarsClient client, string message);

        private delegate void DisconnectedHandler(AcarsClient client);

        private delegate void MessageSentHandler(AcarsClient client, string station, string message, ReadyCheck ready);

        private delegate void ConnectionLostHandler(AcarsClient client);

        private delegate void ConnectionRestoredHandler(AcarsClient client);

        private delegate void PageLoadedHandler(AcarsClient client, int page, Dictionary<string, string> fields);

        private delegate string ExchangeHandler(AcarsClient client, string station, string request, string payload);
    }
}
