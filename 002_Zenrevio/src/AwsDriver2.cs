/*
 * Runs a panel driver over TCP: the constructor starts two listeners and two background threads
 * running ReaderLoop and WriterLoop. Indicator states and numeric values all go through PushValue,
 * while most other panel operations do nothing.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Threading;

internal partial class AwsDriver2:IPanelView, IDeviceNotifier {
private System.Threading.Thread readerThread;
private System.Threading.Thread writerThread;
private System.Net.Sockets.TcpListener primaryListener;
private System.Net.Sockets.TcpListener secondaryListener;
private System.Collections.Generic.List<System.Net.Sockets.TcpClient> clients;
private System.Collections.Generic.Dictionary<string, string> stringValues;
private System.Collections.Generic.Dictionary<string, int> intValues;
private IEntityNameProvider entityResolver;
/// <summary>
/// The constructor is private, so this class's own code is the only place an instance can be
/// created.
/// </summary>
private static AwsDriver2 instance;
private bool refreshRequested;
public string DriverName(){return "awsDriver";}
private AwsDriver2(int primaryPort, int secondaryPort){
clients=new System.Collections.Generic.List<System.Net.Sockets.TcpClient>();
stringValues=new System.Collections.Generic.Dictionary<string, string>();
intValues=new System.Collections.Generic.Dictionary<string, int>();
entityResolver=new EntityResolver();
refreshRequested=false;
// One try covers every start-up step, so a failure logs and skips the rest. For example, if the
// secondary port is taken, the primary listener stays started but neither thread runs.
try{
primaryListener=new System.Net.Sockets.TcpListener(System.Net.IPAddress.Any, primaryPort);
primaryListener.Start();
secondaryListener=new System.Net.Sockets.TcpListener(System.Net.IPAddress.Any, secondaryPort);
secondaryListener.Start();
readerThread=new System.Threading.Thread(new System.Threading.ThreadStart(ReaderLoop));
readerThread.Name="aws TCP reader";
// Background threads do not keep the process alive on exit.
readerThread.IsBackground=true;
readerThread.Start();
writerThread=new System.Threading.Thread(new System.Threading.ThreadStart(WriterLoop));
writerThread.Name="aws TCP writer";
writerThread.IsBackground=true;
writerThread.Start();
}catch(System.Exception ex){Logger.Current.Log(DisplayName, ex);}
}
/// <summary>
/// State and numeric updates share one PushValue call, and the overload is picked by the value's
/// type.
/// </summary>
public void UpdateIndicator(BeldaLor.GlobalEntityId entityId, CyvoTor.IndicatorState state){PushValue(entityId, state);}
public void PushNumericValue(BeldaLor.GlobalEntityId entityId, double value){PushValue(entityId, value);}
public void UpdateIndicator(BeldaLor.GlobalEntityId entityId, double value){PushValue(entityId, value);}
public void HandleFlagPair(BeldaLor.GlobalEntityId entityId, bool first, bool second){}
public TreeNode CreateTreeNode(){return new TreeNode(DisplayName);}
/// <summary>
/// Returns an empty array rather than null.
/// </summary>
public IEnumerable<string> GetNames(){return new string[0];}
public bool IsActive(){return true;}
public void SetColorMap(Dictionary<BeldaLor.IndicatorColor, int[]> colors){}
public void SetPowered(bool powered){}
public void SetOutput(CyvoTor.HardwareAddress address, bool first, bool second){}
public void SetBacklight(bool on){}
/// <summary>
/// Only sets the flag; no refresh work happens here.
/// </summary>
public void Refresh4(){refreshRequested=true;}
public void OnStop(){}
public void Shutdown(){}
}
