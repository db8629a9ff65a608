/*
 * Sends indicator data over UDP to a fixed port and defines the fields of one outgoing packet. The
 * constructor connects a UdpClient and starts RunLoop on a background thread. It then calls
 * SetIndicator for indices 0 through 254, so the thread is already running when those calls are
 * made. Any exception in these steps is caught, and the object is still constructed. Most of the
 * IPanelView and IDeviceNotifier members return fixed values or have empty bodies.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using System.Threading;
using System.Net.Sockets;
using CyvoTor;

namespace AlteLin
{
    internal partial class SimSystemsPanel : IPanelView, IDeviceNotifier
    {
        private UdpClient _client;
        private Thread _receiveThread;
        private Dictionary<int, CyvoTor.IndicatorState> _indicatorStates = new Dictionary<int, CyvoTor.IndicatorState>();
        private Queue<int> _pendingSequences = new Queue<int>();
        internal SimSystemsPanel(System.Net.IPEndPoint endPoint)
        {
            try
            {
                _client = new UdpClient();
                // IPEndPoint is a reference type, so this port change also applies to the caller's
                // endpoint object.
                endPoint.Port = 6060;
                // Connect sets the default remote host, so later sends on this client need no
                // endpoint argument.
                _client.Connect(endPoint);
                _receiveThread = new Thread(RunLoop);
                // A background thread does not keep the process alive after the foreground threads
                // end.
                _receiveThread.IsBackground = true;
                _receiveThread.Start();
                // Sets indicators 0 through 254 (255 in total) to NORMAL.
                for (int i = 0; i < 255; i++)
                {
                    SetIndicator(i, CyvoTor.IndicatorState.NORMAL);
                }
            }
            catch
            {
            }
        }
        public int? GetEntityIndex(BeldaLor.GlobalEntityId entityId)
        {
            // Returns null for every entity id.
            return default(int?);
        }
        public void SetEntityState(BeldaLor.GlobalEntityId entityId, CyvoTor.IndicatorState state)
        {
        }
        public void SetEntityFlag(BeldaLor.GlobalEntityId entityId, bool value)
        {
        }
        public void SetEntityLevel(BeldaLor.GlobalEntityId entityId, double level)
        {
        }
        public void SetEntityValue(BeldaLor.GlobalEntityId entityId, double value)
        {
        }
        public void SetEntityFlags(BeldaLor.GlobalEntityId entityId, bool first, bool second)
        {
        }
        public TreeNode CreateTreeNode()
        {
            return new TreeNode("SimSystems");
        }
        public IEnumerable<string> GetNames()
        {
            yield return "Simsystems";
        }
        public string DisplayName() => "Simsystems";
        public bool IsActive()
        {
            return true;
        }
        public void SetColorMap(Dictionary<BeldaLor.IndicatorColor, int[]> colorMap)
        {
        }
        public void SetPowered(bool powered)
        {
        }
        public void SetAddressState(CyvoTor.HardwareAddress address, bool first, bool second)
        {
        }
        public void SetBacklight(bool on)
        {
        }
        public void Refresh4()
        {
        }
        public void Shutdown()
        {
        }
        private class Packet
        {
            public int Sequence;
            public byte Width;
            public byte Kind;
            public byte Size;
            public byte Flags;
            public byte Counter;
            public byte[] Payload;
            /// <summary>
            /// Static, so all Packet instances share one counter.
            /// </summary>
            private static byte _lastCounter = 0;
            public Packet(int sequence, PacketKind kind, byte flags, UInt32 value)
            {
                Sequence = sequence;
                Kind = (byte)kind;
                Flags = flags;
                Width = 8;
                Size = 11;
                // In the default unchecked context, byte arithmetic wraps. Counters run 1 to 255,
                // and the 256th packet gets 0.
                Counter = _lastCounter += 1;
                // Gives the four bytes of the UInt32 in the machine's byte order. For example, 1
                // becomes 01 00 00 00 on little-endian hardware.
                Payload = BitConverter.GetBytes(value);
            }
            public enum PacketKind : byte
            {
                AHRS = 1
            }
            public enum PacketTag : byte
            {
                bchar = 11
            }
        }
    }
}
