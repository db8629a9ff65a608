/*
 * Opens a TCP listener on every local interface at the given port and starts a background thread
 * running ListenForClients to handle it; the client list, value dictionary, offsets, running flag
 * and interval are state kept alongside for that work.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Dispatch;
using WebServer;

internal partial class Broadcaster
{
    private Thread listenerThread;

    private TcpListener listener;

    private Thread clientThread;

    private List<TcpClient> clients = new List<TcpClient>();

    private Dictionary<string, string> values = new Dictionary<string, string>();

    /// <summary>
    /// Each decimal address equals the hex in the field name (0x0840 is 2112), read as a short in
    /// the "AWS" group.
    /// </summary>
    private FsuipcOffset<short> offset0840 = new FsuipcOffset<short>(InvokeBridge.Bridge, "AWS", 2112, 0, false);

    private FsuipcOffset<short> offset0E88 = new FsuipcOffset<short>(InvokeBridge.Bridge, "AWS", 3720, 0, false);

    private FsuipcOffset<short> offset0E98 = new FsuipcOffset<short>(InvokeBridge.Bridge, "AWS", 3736, 0, false);

    private FsuipcOffset<short> offset0EF4 = new FsuipcOffset<short>(InvokeBridge.Bridge, "AWS", 3828, 0, false);

    private bool running = true;

    private int updateInterval = 10;

    public Broadcaster(int port)
    {
        Logger.Current.Log("Broadcaster", "Starting Broadcaster on port " + port, false);
        try
        {
            listener = new TcpListener(IPAddress.Any, port);
            listener.Start();
            listenerThread = new Thread(ListenForClients);
            listenerThread.Name = "Broadcaster TCP handler";
            // A background thread does not keep the process alive at exit.
            listenerThread.IsBackground = true;
            listenerThread.Start();
        }
        catch (Exception ex)
        {
            // A start failure, such as the port already in use, is logged rather than thrown, so
            // the object still exists but no listener thread runs.
            Logger.Current.Log("Broadcaster", ex);
        }
    }
}
