/*
 * Relays UDP datagrams among every endpoint that has sent at least one. The constructor binds a
 * UdpClient to the port and starts an async receive loop without awaiting it. For each datagram,
 * the loop looks up the sender's session by endpoint, creates one if the endpoint is new, and then
 * sends the bytes unchanged to every other session. The loop ends when the socket is disposed.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using Intercom.Core;

namespace AlteLin
{
    internal partial class IntercomServer
    {
        readonly int port;
        readonly UdpClient udpClient;
        /// <summary>
        /// Static, so ids come from one counter shared by all server instances;
        /// Interlocked.Increment makes the first id 1.
        /// </summary>
        static int nextClientId = 0;
        readonly ConcurrentDictionary<int, ClientSession> sessions = new ConcurrentDictionary<int, ClientSession>();

        public IntercomServer(int port) {
            this.port = port;
            udpClient = new UdpClient(port);
            // Start is async void, so the constructor returns at the loop's first await and
            // nothing awaits or observes the loop.
            Start();
        }

        /// <summary>
        /// Relays the intercom packets: each sender is a session from its first packet on (the
        /// clients announce themselves with a header-only packet), and every packet goes on to the
        /// other sessions as it came.
        /// </summary>
        private async void Start() {
            while (true) {
                UdpReceiveResult received;
                try {
                    received = await udpClient.ReceiveAsync().ConfigureAwait(false);
                } catch (System.ObjectDisposedException) {
                    // Disposing udpClient is what ends the loop.
                    return;
                } catch (SocketException) {
                    // A receive that throws SocketException is skipped, and the loop keeps waiting
                    // for the next datagram.
                    continue;
                }
                // Linear scan; IPEndPoint.Equals matches on both address and port.
                ClientSession sender = null;
                foreach (ClientSession session in sessions.Values)
                    if (session.EndPoint.Equals(received.RemoteEndPoint))
                        sender = session;
                if (sender == null) {
                    // The first unknown endpoint gets Id 1 and the next gets Id 2. The announcing
                    // packet is then forwarded like any other.
                    sender = new ClientSession { Id = System.Threading.Interlocked.Increment(ref nextClientId), EndPoint = received.RemoteEndPoint };
                    sessions[sender.Id] = sender;
                }
                // Each send is awaited in turn, so peers receive the datagram one after another
                // before the next receive.
                foreach (ClientSession session in sessions.Values)
                    if (session != sender)
                        await udpClient.SendAsync(received.Buffer, received.Buffer.Length, session.EndPoint).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Only Id and EndPoint are set by the relay loop.
        /// </summary>
        private class ClientSession {
            int id = 0;

            IIntercomClient client;

            List<IntercomDescription> descriptions;

            IPEndPoint endPoint;

            public int Id {
                get {
                    return id;
                }
                set {
                    id = value;
                }
            }

            public IIntercomClient Client {
                get {
                    return client;
                }
                set {
                    client = value;
                }
            }

            public List<IntercomDescription> Descriptions {
                get {
                    return descriptions;
                }
                set {
                    descriptions = value;
                }
            }

            public IPEndPoint EndPoint {
                get {
                    return endPoint;
                }
                set {
                    endPoint = value;
                }
            }

            public ClientSession() {
            }
        }
    }
}
