/*
 * Models a serial device with a port name, configuration, connection, a packet queue, a worker
 * thread with a send signal, and state flags. The constructor stores the configuration through a
 * DeviceContext, publishes itself in the static CurrentInstance and subscribes three handlers to
 * the AutoFlightModule's Speedbrake events. One of those handlers belongs to the context, which
 * reaches the device through its owner field. HandleNoPacket, SetEnabled and ResetConnection each
 * pass control to another member.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using AlteLin;

internal partial class SerialDevice : ISwitchable
{
    private class Packet
    {
        public byte Header;

        public byte Data;

        public byte Checksum;

        /// <summary>
        /// Arguments map by position: w to Header, x to Data, y to Checksum.
        /// </summary>
        public Packet(byte w, byte x, byte y)
        {
            Header = w;
            Data = x;
            Checksum = y;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Packet CreateDefault()
        {
            // Each call builds a new instance, so callers never share or alter one default packet.
            return new Packet(4, 0, 16);
        }
    }

    private string portName;

    private SerialConnection port;

    private RemoteClient client;

    private AutopilotPanel panel;

    private int currentIndex;

    private bool isRunning;

    private bool isConnected;

    private Queue<Packet> packetQueue = new Queue<Packet>();

    private Thread workerThread;

    private DeviceConfig portConfig;

    private bool stopRequested;

    private bool enabled;

    /// <summary>
    /// Each constructor call overwrites this, so it refers to the most recently created device.
    /// </summary>
    public static SerialDevice CurrentInstance;

    private bool initialized;

    private DateTime lastReceiveTime = DateTime.MinValue;

    /// <summary>
    /// Starts unsignaled; each Set releases one waiting thread, then the event resets itself.
    /// </summary>
    private AutoResetEvent sendSignal = new AutoResetEvent(initialState: false);

    private byte outputByte;

    private DateTime lastSendTime = DateTime.MinValue;

    private bool statusFlag;

    private bool updateFlag;

    private float targetValue;

    private float currentValue;

    private byte mode;

    private bool valueChanged;

    /// <summary>
    /// One flag per switch, all false until assigned.
    /// </summary>
    private bool[] switchStates = new bool[3];

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [System.Runtime.CompilerServices.SpecialName]
    public string GetDeviceName()
    {
        return "FSC";
    }

    public SerialDevice(DeviceConfig w, string x, AutoFlightModule y)
    {
        DeviceContext context = new DeviceContext();
        context.portConfig = w;
        context.owner = this;
        // Copies the reference from the context, so both refer to the same config object as w.
        this.portConfig = context.portConfig;
        this.portName = x;
        CurrentInstance = this;
        y.Speedbrake.onRestow += OnRestow;
        y.Speedbrake.onDeployFromArm += OnDeployFromArm;
        // This handler lives on the context, whose owner field, set above, links it back to this
        // device.
        y.Speedbrake.onDeployFromDown += context.OnDeployFromDown;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void HandleNoPacket()
    {
        // Null stands for the absent-packet case, handled by the same path as a real packet.
        HandlePacket(null);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SetEnabled(bool w)
    {
        Close();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool? TryToggle(bool w)
    {
        // Returns the stored enabled flag, so the bool? result is never null.
        return this.enabled;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static SerialDevice()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ResetConnection()
    {
        Reset();
    }
}
