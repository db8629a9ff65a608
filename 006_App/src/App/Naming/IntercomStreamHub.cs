/*
 * Routes audio between one UDP endpoint and a set of audio players keyed by port. Every datagram
 * starts with a 4-byte int port followed by the payload: incoming ones go to the player registered
 * under that port, and outgoing payloads get their destination port prepended. StartAsync must run
 * first, since it creates the client that all sends use and then starts the receive loop, which in
 * turn starts the send loop. The send loop drains a queue filled by EnqueueSend. Close sets a flag
 * that both loops check, closes the socket, wakes the send loop and disposes every player.
 */
using Intercom.Core;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace App.Naming
{
    public class IntercomStreamHub
    {
        /// <summary>
        /// Maps a device to the value assigned as its player's Volume; when null, 100 is used, and
        /// a value of zero or less suppresses delivery.
        /// </summary>
        private readonly Func<IntercomDevice, int> _getServiceCode;

        private readonly List<AudioSource> _audioSources;
        private UdpClient _udpDataEventRxTx;
        private bool _isCloseTriggered;

        /// <summary>
        /// Keyed by AudioPlayer.Id, which is matched against the port prefix of received packets
        /// and against sourcePort in DeliverToDevice.
        /// </summary>
        private readonly ConcurrentDictionary<int, AudioPlayer> _intercomToUdpTransceivers = new ConcurrentDictionary<int, AudioPlayer>();
        /// <summary>
        /// Only the presence of a key matters; the stored bool is never read and entries are never
        /// removed.
        /// </summary>
        private readonly ConcurrentDictionary<int, bool> _intercomsReceiveOnly = new ConcurrentDictionary<int, bool>();
        /// <summary>
        /// EnqueueSend and Close add to this queue; StartSendLoop is its only consumer.
        /// </summary>
        private readonly AsyncQueue<(int, byte[])> _sendQueue = new AsyncQueue<(int, byte[])>();

        public IntercomStreamHub(Func<IntercomDevice, int> getServiceCode, List<AudioSource> audioSources)
        {
            _getServiceCode = getServiceCode;
            _audioSources = audioSources;
        }

        /// <summary>
        /// Creates a UDP client for the given host and port, announces the first source port and starts the receive and send loops.
        /// </summary>
        public async Task StartAsync(string host, int port, int firstSourcePort)
        {
            _udpDataEventRxTx = new UdpClient(host, port);
            await PerformDummyTransmission(firstSourcePort).ConfigureAwait(false);
            ReceiveAllData(_udpDataEventRxTx);
        }

        private Task PerformDummyTransmission(int destinationPort)
        {
            _intercomsReceiveOnly[destinationPort] = true;
            // An empty payload produces a 4-byte packet holding only the port.
            return SendPacket(destinationPort, Array.Empty<byte>(), 0, 0);
        }

        private async void ReceiveAllData(UdpClient client)
        {
            // Yielding lets StartAsync complete before the loops start running.
            await Task.Yield();
            StartSendLoop(client);
            while (!_isCloseTriggered)
            {
                UdpReceiveResult udpDataReceiveResult;
                try
                {
                    udpDataReceiveResult = await client.ReceiveAsync().ConfigureAwait(false);
                }
                catch (ObjectDisposedException) when (_isCloseTriggered)
                {
                    break;
                }
                catch (SocketException) when (_isCloseTriggered)
                {
                    break;
                }
                if (!_isCloseTriggered)
                {
                    // Datagrams too short to hold the port prefix are dropped.
                    if (udpDataReceiveResult.Buffer == null || udpDataReceiveResult.Buffer.Length < sizeof(int))
                    {
                        continue;
                    }

                    var stream = new MemoryStream(udpDataReceiveResult.Buffer);
                    // After reading the prefix, stream.Position is 4, so the payload passed on
                    // below starts at offset 4.
                    var port = new BinaryReader(stream).ReadInt32();
                    if (_intercomToUdpTransceivers.TryGetValue(port, out var udpTransceiver))
                    {
                        var newServiceCode = 100;
                        if (_getServiceCode != null)
                        {
                            newServiceCode = _getServiceCode(udpTransceiver.Device);
                        }

                        // A packet of 5 bytes or fewer always reaches the player, whatever the
                        // service code or receive-only flag. For example, a 4-byte echo for the
                        // first source port is delivered, while a 100-byte packet for that
                        // receive-only port is dropped.
                        if (udpDataReceiveResult.Buffer.Length <= 5
                            || (newServiceCode > 0 && !IsReceiveOnly(port)))
                        {
                            udpTransceiver.Volume = newServiceCode;
                            udpTransceiver.ReceiveSamples(udpDataReceiveResult.Buffer, (int)stream.Position, udpDataReceiveResult.Buffer.Length - (int)stream.Position);
                        }
                    }
                }
            }
        }

        private bool IsReceiveOnly(int port)
        {
            return _intercomsReceiveOnly.ContainsKey(port);
        }

        private async void StartSendLoop(UdpClient client)
        {
            // Using the interface limits this loop to the dequeue side of the queue.
            IReadableQueue<(int, byte[])> queue = _sendQueue;
            while (!_isCloseTriggered)
            {
                // The close flag is checked after a dequeue completes; Close queues an empty item
                // so an idle loop wakes and stops.
                var (destinationPort, data) = await queue.DequeueAsync();
                // This check discards the (0, empty) wake-up item queued by Close instead of
                // sending it.
                if (_isCloseTriggered)
                {
                    break;
                }
                try
                {
                    await SendPacket(destinationPort, data, 0, data.Length);
                }
                catch (ObjectDisposedException) when (_isCloseTriggered)
                {
                    break;
                }
            }
        }

        private async Task SendPacket(int destinationPort, byte[] buffer, int offset, int length)
        {
            // The capacity covers the payload plus the 4-byte prefix, so a 160-byte payload
            // becomes a 164-byte packet.
            var newBuffer = new MemoryStream(length + 4);
            var bw = new BinaryWriter(newBuffer);
            bw.Write(destinationPort);
            bw.Write(buffer, offset, length);
            var packet = newBuffer.ToArray();
            // This requires StartAsync to have created the client.
            await _udpDataEventRxTx.SendAsync(packet, packet.Length).ConfigureAwait(false);
        }

        public void UpdateDevices(List<IntercomDescription> devices)
        {
            if (_isCloseTriggered)
            {
                return;
            }

            foreach (var intercomDescription in devices)
            {
                var newUdpTransceiver = new AudioPlayer(intercomDescription, _audioSources);
                // A description whose Id is already registered replaces the old player, which is
                // disposed.
                if (_intercomToUdpTransceivers.TryRemove(newUdpTransceiver.Id, out var oldUdpTransceiver))
                {
                    oldUdpTransceiver.Dispose();
                }
                _intercomToUdpTransceivers[newUdpTransceiver.Id] = newUdpTransceiver;
            }
        }

        public void RemoveDevices(List<int> portsOfIntercomDevices)
        {
            foreach (var port in portsOfIntercomDevices)
            {
                // Ports with no registered player are ignored.
                if (_intercomToUdpTransceivers.TryRemove(port, out var udpTransceiver))
                {
                    udpTransceiver.Dispose();
                }
            }
        }

        public void Close()
        {
            _isCloseTriggered = true;
            _udpDataEventRxTx?.Close();
            // Queued after setting the flag so that an idle send loop wakes, sees the flag and
            // exits.
            _sendQueue.Queue((0, Array.Empty<byte>()));
            // The disposed players stay in the dictionary.
            foreach (var transceiver in _intercomToUdpTransceivers.Values)
            {
                transceiver.Dispose();
            }
        }

        public void EnqueueSend(int sourcePort, byte[] buffer, int offset, int length)
        {
            // The data is copied because sending happens later, so the caller may reuse its buffer
            // once this returns.
            var tempBuffer = new byte[length];
            Buffer.BlockCopy(buffer, offset, tempBuffer, 0, length);
            _sendQueue.Queue((sourcePort, tempBuffer));
        }

        /// <summary>
        /// Hands samples straight to a local player without going through UDP. Unlike the receive
        /// path, it skips the receive-only check and has no exception for short packets.
        /// </summary>
        public void DeliverToDevice(int sourcePort, byte[] buffer, int offset, int length)
        {
            if (!_intercomToUdpTransceivers.TryGetValue(sourcePort, out var udpTransceiver))
            {
                return;
            }
            var newServiceCode = _getServiceCode?.Invoke(udpTransceiver.Device) ?? 100;
            if (newServiceCode <= 0)
            {
                return;
            }
            udpTransceiver.Volume = newServiceCode;
            udpTransceiver.BroadcastSamples(buffer, offset, length);
        }
    }
}
