/*
 * Mutable struct bundling the byte count, socket flags, remote endpoint and IP packet information
 * of a receive.
 */
using System.Net;
using System.Net.Sockets;

namespace Dispatch
{
    internal struct ReceivedPacketInfo
    {
        public int BytesReceived;
        public SocketFlags ReceiveFlags;
        public EndPoint RemoteEndPoint;
        public IPPacketInformation PacketInfo;
    }
}
