/*
 * Serves as a hardware provider and panel view for a generic serial driver. The private
 * constructor builds the device, index, entry and stream-writer tables and starts a background
 * thread that accepts TCP connections on the driver's port. Most interface members here are empty
 * or return fixed values, and reads go through ReadIndex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CyvoTor;
using BeldaLor;
using ObdeTro;
using System.Collections;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.IO;

partial class GenericComConnector : IPanelView, IDeviceNotifier, IHardwareProvider
{
    Dictionary<string, SerialConnection> _devices;

    Dictionary<DeviceElement, int> _deviceIndices;

    Dictionary<string, object[]> _entries;

    string _textBuffer = "";

    private static GenericComConnector _lastInstance;

    private TreeNode node;

    Thread _listenTh;
    TcpListener _listener;

    IEntityNameProvider _connection;

    List<StreamWriter> _sw;
    /// <summary>
    /// Keyed by the writer instance itself, so a writer's filters and its last-update time are
    /// looked up with the same object.
    /// </summary>
    Dictionary<StreamWriter, List<Regex>> _swReceiveFilters;
    Dictionary<StreamWriter, DateTime> _swReceiveFilterLastUpdate;

    Dictionary<string, string> _stringMap = new Dictionary<string, string>();
    
    Dictionary<GlobalEntityEnum, int> intKeys = new Dictionary<GlobalEntityEnum, int>();

    Dictionary<GlobalEntityEnum, double> doubleKeys = new Dictionary<GlobalEntityEnum, double>();

    List<GlobalEntityEnum> stringKeys = new List<GlobalEntityEnum>();

    object _lock = new object();

    private GenericComConnector()
    {
        _devices = new Dictionary<string, SerialConnection>();
        _deviceIndices = new Dictionary<DeviceElement, int>();
        _entries = new Dictionary<string, object[]>();
        node = new TreeNode("Generic COM driver");
        _connection = new EntityResolver();
        _sw = new List<StreamWriter>();
        _swReceiveFilters = new Dictionary<StreamWriter, List<Regex>>();
        _swReceiveFilterLastUpdate = new Dictionary<StreamWriter, DateTime>();

        // If the port is in use or the listener fails to start, the exception is only logged, so
        // the instance still exists but no listening thread runs.
        try
        {
            _listener = new TcpListener(IPAddress.Any, GenericComPortDriver.TcpPort);
            _listener.Start();
            _listenTh = new Thread(listenHandle);
            _listenTh.Name = "Generic driver TCP handler";
            // A background thread does not keep the process alive when the application exits.
            _listenTh.IsBackground = true;
            _listenTh.Start();
        }
        catch (Exception ex)
        {
            Logger.Current.Log("Generic driver", ex);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public int? ReadValue(HardwareAddress hardware, int a, int b)
    {
        // Only the hardware address reaches ReadIndex; a and b are ignored.
        return ReadIndex(hardware);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TreeNode CreateTreeNode()
    {
        // Every call returns the same node built in the constructor, not a new one.
        return node;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public IEnumerable<string> GetNames()
    {
        return new string[] { };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsActive()
    {
        // Reports active unconditionally, even when the TCP listener failed to start.
        return true;
    }

    /// <summary>
    /// Empty, like the power, button, backlight, refresh and shutdown handlers below: this
    /// connector takes no action on these notifications.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnLedBrightnessChanged(Dictionary<IndicatorColor, int[]> brightness)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetPowered(bool start)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnBiStateButtonChanged(HardwareAddress hardware, bool oldOnValue, bool newOnValue)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetBacklight(bool changesMade)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Refresh4()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string DisplayName()
    {
        return GenericComPortDriver.DriverName;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Shutdown()
    {
    }

    /// <summary>
    /// Entity pair changes are ignored as well.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetEntityPair(GlobalEntityId id, bool newValue, bool oldValue)
    {

    }
}
