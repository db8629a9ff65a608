/*
 * Represents a CB panel reached over a serial connection at 9600 baud with one stop bit, serving
 * as both a panel view and a hardware provider. The constructor routes received bytes to a
 * handler, builds a tree node that holds the panel's own subtree, and starts a stopwatch. Every
 * read method returns null, so no address yields a value. IsActive always reports true, and the
 * indicator, output, power, colour-map and backlight setters change no state.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CyvoTor;
using BeldaLor;

internal sealed partial class CbPanelSerialPort : SerialConnection, IPanelView, IHardwareProvider
{
    private string _lastLogMessage;
    private readonly TreeNode _hardwareNode;
    private bool[] _switchesStates;
    private string _outboundSwitchesMessage;
    private bool _trimWheelsConnected;
    private System.Diagnostics.Stopwatch _watch;
    private Dictionary<CircuitBreaker, HardwareAddress> _hardwareMap;

    internal CbPanelSerialPort(string portName)
        : base(portName, PanelType.CB, 9600, System.IO.Ports.StopBits.One)
    {
        BytesReceived += HandleBytesReceived;
        _hardwareNode = new TreeNode("Quasalia CB Panel");
        _hardwareNode.Nodes.Add(GetTreeNode());
        _watch = new System.Diagnostics.Stopwatch();
        _watch.Start();
    }

    /// <summary>
    /// Returns the one node built in the constructor, so every caller gets the same subtree
    /// instance.
    /// </summary>
    public TreeNode CreateTreeNode() => this._hardwareNode;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Shutdown()
    {
    }

    public int? ReadValue(HardwareAddress address, int minimum, int maximum)
    {
        // Null means no reading, whatever the range, so callers must handle the absent value.
        return null;
    }

    public int? ReadIndex(HardwareAddress address)
    {
        return null;
    }

    public int? FindHardwareIndex(HardwareAddress address)
    {
        return null;
    }

    public void SetIndicator(HardwareAddress address, IndicatorSignal signal)
    {
    }

    public void SetIndicator(HardwareAddress address, IndicatorState state, IndicatorColor color)
    {
    }

    public void SetIndicator(HardwareAddress address, bool value)
    {
    }

    public void SetIndicator(HardwareAddress address, double value)
    {
    }

    public bool IsActive()
    {
        // Reports active unconditionally, whatever the port state.
        return true;
    }

    public void SetColorMap(Dictionary<IndicatorColor, int[]> colorMap)
    {
    }

    public void SetPowered(bool powered)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SetOutput(HardwareAddress address, bool value, bool force)
    {
    }

    public void SetBacklight(bool enabled)
    {
    }

    public void Refresh4()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public string BoardTitle()
    {
        return "Quasalia CB board";
    }
}
