namespace ZenreVio.Core
{
using System;
using System.Collections.Generic;

using ObdeTro;
using System.Threading;


internal partial class RemoteClient
{
  private string _name;
  private IMCP _mcp;
  private bool _connected;
  private readonly Thread _workerThread;
  internal AutopilotPanel Context;

  public static string ServerAddress;

  internal bool IsPaused;
  public delegate void StateChangedHandler();

  private StateChangedHandler _stateChanged;

  private readonly List<string> _messages = new List<string>();

  internal byte _state = 2;

  public RemoteClient(ConnectionSettings settings)
  {
    // The thread is only created here; Run does not execute until it is started elsewhere.
    _workerThread = new Thread(Run);
    // Background thread, so it never keeps the process alive after the forms close.
    _workerThread.IsBackground = true;
    Initialize(settings);
  }

  /// <summary>
  /// Kept out of inlining so this handler stays a distinct method when attached to the
  /// connection-lost event.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices
                                                .MethodImplOptions
                                                .NoInlining)]
  private void OnConnectionLost(object sender, EventArgs e)
  {
    // Only marks the client disconnected; no reconnect is attempted here.
    IsConnected = false;
  }
}
}
