/*
 * Holds the state of a serial panel device (port name, connection, counters, flags, a frame queue
 * and a worker thread) and connects it to the main form's controller. The constructor wraps the
 * given settings and this instance in a SessionScope and takes the settings back from it. It then
 * subscribes the restow and deploy-from-arm events to this class and the deploy-from-down event to
 * the scope. The public members pass straight through: SetActive calls Process, and TryToggle
 * returns the stored toggle state.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using SolriRia.Properties;
using ObdeTro;

namespace FlightDataBridge;

internal partial class McpSerialDevice : IToggleControl
{
    private Dictionary<RemoteControlEnum, int> controlValues = new Dictionary<RemoteControlEnum, int>();

    private string portName;

    private SerialConnection connection;

    private FlightDataClient flightDataClient;

    private McpPanelCallback callback;

    private int errorCount;

    private bool isConnected;

    private bool isStopping;

    private Queue<Frame> frameQueue = new Queue<Frame>();

    private Thread workerThread;

    private ControlPanel settings = new ControlPanel();

    private bool isStarted;

    private bool toggleState;

    /// <summary>
    /// Each constructor call overwrites this, so it refers to the most recently constructed device.
    /// </summary>
    public static McpSerialDevice Instance;

    private bool isReconnecting;

    private DateTime lastReceiveTime = DateTime.MinValue;

    private AutoResetEvent frameReceivedEvent = new AutoResetEvent(initialState: false);

    private byte channel;

    private DateTime lastSendTime = DateTime.MinValue;

    private bool isRestowed;

    private bool isDeployed;

    private float scale;

    private float gain;

    private byte pendingChannel;

    private bool hasPendingChannel;

    /// <summary>
    /// Fixed at three entries, so valid indexes are 0 to 2.
    /// </summary>
    private bool[] buttonStates = new bool[3];

    private byte Channel
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return channel;
        }
    }

    public McpSerialDevice(ControlPanel x, string y)
    {
        SessionScope scope = new SessionScope();
        scope.Config = x;
        scope.Owner = this;
        settings = scope.Config;
        portName = y;
        Instance = this;
        // MainForm.Instance and its Controller must already exist when a device is built, or these
        // subscriptions throw.
        MainForm.Instance.Controller.onRestow += OnRestow;
        MainForm.Instance.Controller.onDeployFromArm += OnDeployFromArm;
        // The scope holds both the config and this owner, so its handler can reach either one.
        MainForm.Instance.Controller.onDeployFromDown += scope.OnDeployFromDown;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HandleEmptyFrame()
    {
        // Passes null rather than a frame object to HandleFrame.
        HandleFrame(null);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetActive(bool x)
    {
        // The flag argument is ignored, and every call goes to Process.
        Process();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool? TryToggle(bool x)
    {
        // The argument is ignored, and the stored flag converts to a nullable that this code never
        // leaves null.
        return toggleState;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnStopRequested()
    {
        StopProcessing();
    }

    private class Frame
    {
        public byte FirstByte;

        public byte SecondByte;

        public byte ThirdByte;

        public Frame(byte x, byte y, byte z)
        {
            FirstByte = x;
            SecondByte = y;
            ThirdByte = z;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Frame CreateDefault()
        {
            // Builds a frame from fixed values, given in first, second, third byte order.
            return new Frame(4, 0, 16);
        }
    }

    private sealed partial class SessionScope
    {
        public ControlPanel Config;

        public McpSerialDevice Owner;
    }
}
