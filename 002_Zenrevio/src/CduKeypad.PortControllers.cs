/*
 * Defines two transports for the keypad's port device: a USB one that waits on a handle registered
 * with an FTDI source, and an Ethernet one that runs a background listener thread. Both hand the
 * keypad to the shared base, which looks up child panels by address in childPanels. Sending does
 * nothing unless a subclass overrides SendCommand.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

internal partial class CduKeypad : IPanelView, IDeviceNotifier, IHardwareProvider
{
    private partial class CduPortDevice
    {
        /// <summary>
        /// The base version discards the command, so each transport must override it to transmit
        /// anything.
        /// </summary>
        public virtual void SendCommand(byte address, byte[] data)
        {
        }

        private bool ContainsEntry(byte address)
        {
            return childPanels.ContainsKey(address);
        }

        private CduDeviceBase GetEntry(byte address)
        {
            // The indexer throws KeyNotFoundException for an unknown address, so check
            // ContainsEntry first.
            return childPanels[address];
        }
    }

    private partial class UsbController : CduPortDevice
    {
        private FtdiDeviceSource device;
        private EventWaitHandle waitHandle;

        public override string Key
        {
            get
            {
                return "Poldragonet controller (USB)";
            }
        }

        private List<byte> pendingBytes = new List<byte>();

        public UsbController(CduKeypad keypad, FtdiDeviceSource source) : base(keypad)
        {
            device = source;
            // Auto-reset means each signal releases exactly one waiting callback.
            waitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);
            source.RegisterWaitHandle(0x01, waitHandle);
            // With executeOnlyOnce set to true and a timeout of -1, OnCompleted fires once, on the
            // next signal, and never on a timeout.
            ThreadPool.RegisterWaitForSingleObject(waitHandle, OnCompleted, null, -1, true);
            Initialize();
        }
    }

    private partial class EthernetController : CduPortDevice
    {
        private IPEndPoint endPoint;
        private UdpClient udpClient;
        private ushort port;
        private Thread listenThread;

        public override string Key
        {
            get
            {
                return "Poldragonet controller (Ethernet)";
            }
        }

        private Queue<byte[]> sendQueue = new Queue<byte[]>();
        private AutoResetEvent dataReady = new AutoResetEvent(false);
        private DateTime lastSendTime = DateTime.MinValue;

        public EthernetController(CduKeypad keypad, IPEndPoint remoteEndPoint) : base(keypad)
        {
            endPoint = remoteEndPoint;
            OpenSocket();
            listenThread = new Thread(ListenLoop);
            // As a background thread, the listener does not keep the process alive at shutdown.
            listenThread.IsBackground = true;
            listenThread.Start();
        }
    }
}
