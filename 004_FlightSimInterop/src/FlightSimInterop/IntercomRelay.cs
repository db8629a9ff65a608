/*
 * Holds the state of a UDP relay for intercom clients: a socket bound to the given port and a
 * thread-safe table of client sessions keyed by integer id. The constructor binds the socket first
 * and then calls BeginReceive, so work starts as soon as the object exists. ClientSession groups
 * what is tracked for each client: its id, its client object, its stream descriptions and its
 * network endpoint.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using Intercom.Core;

namespace FlightSimInterop
{
  internal partial class IntercomRelay
  {
    private readonly int _port;
    private readonly UdpClient _udpClient;
    /// <summary>
    /// Static, so one counter is shared by every relay in the process and is not reset for each
    /// instance.
    /// </summary>
    private static int _lastClientId;

    private readonly ConcurrentDictionary<int, ClientSession> _clients = new ConcurrentDictionary<
      int, ClientSession>();

    public IntercomRelay(int port)
    {
      _port = port;
      // Binding here throws a SocketException if the port is already in use, and it does so before
      // BeginReceive runs.
      _udpClient = new UdpClient(port);
      BeginReceive();
    }

    private class ClientSession
    {
      private int _id;
      private IIntercomClient _client;
      private List<IntercomDescription> _descriptions;
      private IPEndPoint _endPoint;

      public int Id
      {
        [MethodImpl(MethodImplOptions.NoInlining)] get
        {
          return _id;
        }
        [MethodImpl(MethodImplOptions.NoInlining)] set
        {
          _id = value;
        }
      }

      public IIntercomClient Client
      {
        [MethodImpl(MethodImplOptions.NoInlining)] get
        {
          return _client;
        }
        [MethodImpl(MethodImplOptions.NoInlining)] set
        {
          _client = value;
        }
      }

      public List<IntercomDescription> Descriptions
      {
        [MethodImpl(MethodImplOptions.NoInlining)] get
        {
          return _descriptions;
        }
        [MethodImpl(MethodImplOptions.NoInlining)] set
        {
          _descriptions = value;
        }
      }

      public IPEndPoint EndPoint
      {
        [MethodImpl(MethodImplOptions.NoInlining)] get
        {
          return _endPoint;
        }
        [MethodImpl(MethodImplOptions.NoInlining)] set
        {
          _endPoint = value;
        }
      }
    }
  }
}
