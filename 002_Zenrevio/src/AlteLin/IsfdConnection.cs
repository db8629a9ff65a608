/*
 * Hosts a panel view and device notifier that owns a TCP endpoint, a background listener thread
 * and a tree node for display. The constructor stores the endpoint, starts RunListener on a
 * background thread and builds a tree node with a single placeholder child. Listening, sessions,
 * commands, line handling, closing, resetting, status reports and entity reads each fetch a
 * delegate from Module1.Invoke by an integer key and call it with this instance, so their work
 * happens there. The indicator, power, backlight, output and entity setters have empty bodies and
 * ignore their arguments.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace AlteLin
{
    internal class IsfdConnection : IPanelView, IDeviceNotifier
    {

    private TcpClient client;
    private StreamReader reader;
    private StreamWriter writer;
    private bool running;
    private bool connected;
    private Thread sessionThread;
    private System.Windows.Forms.TreeNode treeNode;
    private System.Net.IPEndPoint endPoint;
    private int counter;
    /// <summary>
    /// Setting goes through a fetched handler with the new value, while getting returns the
    /// connected field directly, so the getter reflects only what that handler writes into the
    /// field.
    /// </summary>
    public bool Connected { private set { ((SetConnectedHandler)Module1.Invoke.Invoke(5854)).Invoke(this, value); } get { return connected; } }
    private Dictionary<int, string> idNames = new Dictionary<int, string>();
    private Dictionary<string, bool> flags = new Dictionary<string, bool>();
    private Dictionary<ObdeTro.GlobalEntityEnum, string> entityNames = new Dictionary<ObdeTro.GlobalEntityEnum, string>();
        /// <summary>
        /// The endpoint is assigned before the thread starts, so RunListener can already read it;
        /// the tree node is created after the thread is started.
        /// </summary>
        public IsfdConnection(IPEndPoint l)
    {
        this.endPoint = l;
        // Being a background thread, the listener does not keep the process alive once foreground
        // threads end.
        new Thread(new ThreadStart(this.RunListener)) { IsBackground = true }.Start();
        this.treeNode = new System.Windows.Forms.TreeNode("VelsaTix ISFD");
        this.treeNode.Nodes.Add("Initializing...");
    }
    private void RunListener()
        {
            ((RunListenerHandler)Module1.Invoke.Invoke(5855)).Invoke(this);
        }
    private void RunSession()
        {
            ((RunSessionHandler)Module1.Invoke.Invoke(5856)).Invoke(this);
        }
    private void SendCommand(string l)
    {
            ((SendCommandHandler)Module1.Invoke.Invoke(5857)).Invoke(this, l);
        }
    private void ProcessLine(string l)
        {
            ((ProcessLineHandler)Module1.Invoke.Invoke(5858)).Invoke(this, l);
        }
    private void AcceptClient(TcpClient l)
        {
            ((AcceptClientHandler)Module1.Invoke.Invoke(5859)).Invoke(this, l);
        }
    private void CloseConnection()
        {
            ((CloseConnectionHandler)Module1.Invoke.Invoke(5860)).Invoke(this);
        }
    private void ResetState()
        {
            ((ResetStateHandler)Module1.Invoke.Invoke(5861)).Invoke(this);
        }
    /// <summary>
    /// The returned name has no space, unlike the tree node label "VelsaTix ISFD".
    /// </summary>
    public string GetDisplayName()
        {
            return "VelsaTixISFD";
        }
    public IEnumerable<string> GetNames()
        {
            // The -2 passed here becomes the iterator's starting state; its values come from the
            // MoveNext handler as it is enumerated.
            return new NameIterator(-2);
        }
    /// <summary>
    /// Refreshing only closes the current connection and does not start a new one itself.
    /// </summary>
    public void Refresh4()
        {
            this.CloseConnection();
        }
    public void Shutdown()
        {
        }
    /// <summary>
    /// Reports active unconditionally, whether or not a client is connected.
    /// </summary>
    public bool IsActive()
        {
            return true;
        }
    /// <summary>
    /// Every call returns the same node created in the constructor, so changes made to it appear
    /// wherever it has been added.
    /// </summary>
    public System.Windows.Forms.TreeNode CreateTreeNode()
    {
        return this.treeNode;
    }
    /// <summary>
    /// Stopping calls the handler typed RefreshHandler rather than Shutdown, which is empty.
    /// </summary>
    public void OnStop()
        {
            ((RefreshHandler)Module1.Invoke.Invoke(5862)).Invoke(this);
        }
    private void ReportStatus(int l, string m)
    {
            ((ReportStatusHandler)Module1.Invoke.Invoke(5863)).Invoke(this, l, m);
        }
    /// <summary>
    /// Empty: power changes are ignored by this view.
    /// </summary>
    public void SetPowered(bool l)
    {
    }
    public void SetIndicatorColors(Dictionary<BeldaLor.IndicatorColor, int[]> l)
    {
    }
    public void SetBacklight(bool l)
    {
    }
    public void SetHardwareOutput(CyvoTor.HardwareAddress l, bool m, bool n)
    {
    }
    /// <summary>
    /// The only entity method with a body; the handler may return null when it has no value for the
    /// id.
    /// </summary>
    public Nullable<int> GetEntityValue(BeldaLor.GlobalEntityId l)
        {
            return ((GetEntityValueHandler)Module1.Invoke.Invoke(5864)).Invoke(this, l);
        }
    public void SetIndicatorState(BeldaLor.GlobalEntityId l, CyvoTor.IndicatorState m)
    {
    }
    public void SetEntityFlag(BeldaLor.GlobalEntityId l, bool m)
    {
    }
    public void SetEntityValue(BeldaLor.GlobalEntityId l, double m)
    {
    }
    public void SetIndicatorState(BeldaLor.GlobalEntityId l, double m)
    {
    }
    public void SetEntityFlags(BeldaLor.GlobalEntityId l, bool m, bool n)
    {
    }
        /// <summary>
        /// Enumerator that is also its own enumerable; its state starts from the constructor
        /// argument and its current value is set by the MoveNext handler.
        /// </summary>
        private sealed class NameIterator : IEnumerable<string>, IEnumerator<string>, IEnumerable, IDisposable, IEnumerator
    {
            private int state;
            private string current;
            /// <summary>
            /// Holds the managed id of the thread that created the iterator.
            /// </summary>
            private int threadId;

            [DebuggerHidden]
            public NameIterator(int l)
            {
                this.state = l;
                this.threadId = Environment.CurrentManagedThreadId;
            }
            [DebuggerHidden]
            void IDisposable.Dispose()
            {
            }
            /// <summary>
            /// Both advancing and filling current are left to the fetched handler.
            /// </summary>
            bool IEnumerator.MoveNext()
            {
                return ((MoveNextHandler)Module1.Invoke.Invoke(5865)).Invoke(this);
			}
            string IEnumerator<string>.Current
            {
                [DebuggerHidden]
                get
                {
                    return this.current;
            }
        }
            [DebuggerHidden]
            void IEnumerator.Reset()
            {
                throw new NotSupportedException();
            }
            object IEnumerator.Current
            {
                [DebuggerHidden]
                get
                {
                    return this.current;
                }
            }
            [DebuggerHidden]
            IEnumerator<string> IEnumerable<string>.GetEnumerator()
            {
                return ((GetEnumeratorHandler)Module1.Invoke.Invoke(5866)).Invoke(this);
		}
            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<string>)this).GetEnumerator();
        }
            private delegate bool MoveNextHandler(NameIterator p0);
            private delegate IEnumerator<string> GetEnumeratorHandler(NameIterator p0);
        }
        /// <summary>
        /// Each delegate takes the instance as its first argument so the fetched handler can act on
        /// this object's fields.
        /// </summary>
        private delegate void SetConnectedHandler(IsfdConnection p0, bool p1);
        private delegate void RunListenerHandler(IsfdConnection p0);
        private delegate void RunSessionHandler(IsfdConnection p0);
        private delegate void SendCommandHandler(IsfdConnection p0, string p1);
        private delegate void ProcessLineHandler(IsfdConnection p0, string p1);
        private delegate void AcceptClientHandler(IsfdConnection p0, TcpClient p1);
        private delegate void CloseConnectionHandler(IsfdConnection p0);
        private delegate void ResetStateHandler(IsfdConnection p0);
        private delegate void RefreshHandler(IsfdConnection p0);
        private delegate void ReportStatusHandler(IsfdConnection p0, int p1, string p2);
        private delegate Nullable<int> GetEntityValueHandler(IsfdConnection p0, BeldaLor.GlobalEntityId p1);
    }
}
