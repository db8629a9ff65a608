/*
 * Adds a ConnectTo extension that passes the socket, endpoint and timeout to a resolved delegate.
 * ConnectCallbacks holds a shared Instance, a static AsyncCallback field, and OnAsyncComplete,
 * whose signature fits that delegate type.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;

namespace AlteLin
{
    internal static class SocketExtensions
    {
        delegate void ConnectDelegate(Socket socket, IPEndPoint endPoint, int timeout);

        public static void ConnectTo(this Socket socket, IPEndPoint endPoint, int timeout)
        {
            ((ConnectDelegate)(object)Module1.Invoke(11632))(socket, endPoint, timeout);
        }

        [Serializable]
        sealed class ConnectCallbacks
        {
            public static readonly ConnectCallbacks Instance = new ConnectCallbacks();
            public static AsyncCallback AsyncCompleteCallback;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ConnectCallbacks() { }

            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void OnAsyncComplete(IAsyncResult result) { }
        }
    }
}
