/*
 * Holds the framing settings for a serial link and a tree-view node whose label shows the port,
 * name and baud rate. Both parameterised constructors pass their values to Configure, which sets
 * that label and the private port fields. The parameterless constructor leaves both unset until
 * Configure is called. Callers get the node from GetTreeNode, and Dispose records disposal in a
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO.Ports;
using System.Windows.Forms;
using AlteLin;

public class SerialConnection : IDisposable
{
    public int BaudRate { get; set; }
    public int? SlaveAddress { get; set; }

    public bool IsOpen { get; set; }
    public bool AutoReconnect { get; set; }
    public string label;
    public string tag;
    public bool isSelected;

    Queue<byte[]> messageQueue = new Queue<byte[]>();
    Queue<byte> receiveQueue = new Queue<byte>();

    TreeNode treeNode = new TreeNode();
    _OftD82isoMm9ArogPchuLju5KwF ics;
    AutoResetEvent dataAvailable = new AutoResetEvent(false);
    Thread listenThread;
    int dataLength;
    StopBits portStopBits;
    Parity portParity;
    int portBaudRate;

    public delegate void ChangedHandler();

    public event ChangedHandler PortStateChanged;
    public event ChangedHandler ErrorOccurred;

    /// <summary>
    /// Whichever constructor is used, Configure sets the node label and the port fields before the
    /// constructor returns.
    /// </summary>
    public SerialConnection(string portName, string name, int baudrate, int datalength, Parity parity, StopBits stopbits)
    {
        Configure(portName, name, baudrate, datalength, parity, stopbits);
    }

    /// <summary>
    /// Fixes the data bits at 8 and the parity at None, and passes stopbits through; in debug
    /// builds Configure asserts that stopbits is One.
    /// </summary>
    public SerialConnection(string portName, string name, int baudrate, StopBits stopbits)
    {
        Configure(portName, name, baudrate, 8, Parity.None, stopbits);
    }

    /// <summary>
    /// The node label stays empty and the framing fields keep their default values until Configure
    /// runs.
    /// </summary>
    public SerialConnection()
    {
    }

    /// <summary>
    /// Returns the node instance created along with this object, so a tree holding it shows any
    /// label that Configure sets later.
    /// </summary>
    public TreeNode GetTreeNode()
    {
        return treeNode;
    }

    /// <summary>
    /// Debug builds assert 8 data bits, no parity and one stop bit, while release builds store any
    /// values passed. For example, "COM3", "dev" and 9600 give the label "Serial: COM3@dev:9600".
    /// The baud rate goes into portBaudRate, not into the public BaudRate property.
    /// </summary>
    public void Configure(string portName, string name, int baudrate, int datalength, Parity parity, StopBits stopbits)
    {
        System.Diagnostics.Debug.Assert(datalength == 8);
        System.Diagnostics.Debug.Assert(parity == Parity.None);
        System.Diagnostics.Debug.Assert(stopbits == StopBits.One);
        treeNode.Text = "Serial: " + portName + "@" + name + ":" + baudrate;
        dataLength = datalength;
        portParity = parity;
        portStopBits = stopbits;
        portBaudRate = baudrate;
    }

    void OpenPort()
    {
    }

    void OnDataReceived(object sender, SerialDataReceivedEventArgs e)
    {
    }

    public byte[] ReadBytes()
    {
        return new byte[5];
    }

    public string ReadLine()
    {
        return "";
    }

    void ClosePort()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Dispose()
    {
        disposed = true;
    }
    bool disposed;
}
