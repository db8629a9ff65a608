/*
 * Keeps a link to a simulator at a given IP endpoint and exposes it through IHardwareLink. The
 * constructor stores the endpoint and starts Run on a background thread. Run, Connect, Send,
 * Accept, Disconnect, Initialize and the item-name iterator each look up a delegate from
 * Module1.Invoke by an integer key, cast it to a matching private delegate type, and call it with
 * this instance, so their work happens in those handlers. Many other interface members are empty
 * or return fixed values. IsConnected only reports whether tcpClient is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using BeldaLor;
using CyvoTor;

namespace AircraftSystems {
    internal class SimulatorLink : IHardwareLink {
        private TcpClient tcpClient;
        private StreamReader reader;
        private StreamWriter writer;
        private Thread readerThread;
        private IPEndPoint endPoint;
        /// <summary>
        /// This one node is returned by every CreateTreeNode call, so all callers share the same
        /// instance and see any change made to its text.
        /// </summary>
        private TreeNode statusNode = new TreeNode("Initialising");

        public SimulatorLink(IPEndPoint endPoint) {
            this.endPoint = endPoint;
            // The constructor returns at once while Run works on a background thread, which does
            // not keep the process alive at exit. IsConnected can therefore read false right after
            // construction.
            new Thread(new ThreadStart(Run)) { IsBackground = true }.Start();
        }
        public bool IsConnected {
            [MethodImpl(MethodImplOptions.NoInlining)] get {
                // Tests only the reference, not whether the socket is still open.
                return tcpClient != null;
            }
        }
        private void Run() {
            // The object returned for key 6016 must be a RunHandler, or the cast throws
            // InvalidCastException. The catch rethrows unchanged, so callers see the original
            // exception and stack. The other dispatching members below follow the same pattern
            // with their own keys and delegate types.
            try {
                ((RunHandler)Module1.Invoke.Invoke(6016)).Invoke(this);
            }
            catch { throw; }
        }
        private void Connect() {
            try {
                ((ConnectHandler)Module1.Invoke.Invoke(6017)).Invoke(this);
            }
            catch { throw; }
        }
        private void Send(string message) {
            try {
                ((SendHandler)Module1.Invoke.Invoke(6018)).Invoke(this, message);
            } catch { throw; }
        }
        private void Accept(TcpClient client) {
            try {
                ((AcceptHandler)Module1.Invoke.Invoke(6019)).Invoke(this, client);
            } catch { throw; }
        }
        private void Disconnect() {
            try {
                ((DisconnectHandler)Module1.Invoke.Invoke(6020)).Invoke(this);
            } catch { throw; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetLinkName() {
            return "VelsaTixISFD";
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerable<string> GetItemNames() {
            // Each call returns a fresh iterator starting in state -2. The names are produced only
            // by the handlers reached from GetEnumerator and MoveNext.
            return new ItemNameIterator(-2);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Refresh() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Shutdown() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsEnabled() {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TreeNode CreateTreeNode() {
            return statusNode;
        }
        /// <summary>
        /// Initialize dispatches through a RefreshHandler, while Refresh itself does nothing.
        /// </summary>
        public void Initialize() {
            try {
                ((RefreshHandler)Module1.Invoke.Invoke(6021)).Invoke(this);
            }
            catch { throw; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetVisible(bool visible) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetIndicatorColors(Dictionary<BeldaLor.IndicatorColor, int[]> colors) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAvailability(bool available) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BindHardware(CyvoTor.HardwareAddress address, bool isInput, bool isEnabled) { }
        private sealed class ItemNameIterator : IEnumerable<string>, IEnumerator<string>, IEnumerable, IDisposable, IEnumerator {
            private int state;
            private string current;
            private int initialThreadId;
            [DebuggerHidden] public ItemNameIterator(int state) {
                this.state = state;
                // Records the thread that built the iterator. The handlers receive the whole
                // iterator, so this id is available to them along with state.
                initialThreadId = Environment.CurrentManagedThreadId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            [DebuggerHidden]
            void IDisposable.Dispose() { }
            bool IEnumerator.MoveNext() {
                {
                    try {
                        // The handler decides whether another item exists and, when it does, must
                        // leave it in current, which both Current getters return.
                        return ((SimulatorLink.ItemNameIterator.MoveNextHandler)Module1.Invoke.Invoke(6022)).Invoke(this);
                    }
                    catch { throw; }
                }
            }
            string IEnumerator<string>.Current {
                [MethodImpl(MethodImplOptions.NoInlining)]
                [DebuggerHidden]
                get { return current; }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            [DebuggerHidden]
            void IEnumerator.Reset() {
                // Restarting is not possible, so a caller must call GetItemNames again for a new
                // pass.
                throw new NotSupportedException();
            }
            object IEnumerator.Current {
                [MethodImpl(MethodImplOptions.NoInlining)]
                [DebuggerHidden]
                get { return current; }
            }
            [DebuggerHidden]
            IEnumerator<string> IEnumerable<string>.GetEnumerator() {
                {
                    try {
                        return ((SimulatorLink.ItemNameIterator.GetEnumeratorHandler)Module1.Invoke.Invoke(6023)).Invoke(this);
                    }
                    catch { throw; }
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            [DebuggerHidden]
            IEnumerator IEnumerable.GetEnumerator() {
                // Sends the non-generic path through the generic one, so both use the same
                // handler.
                return ((IEnumerable<string>)this).GetEnumerator();
            }
            private delegate bool
                MoveNextHandler(SimulatorLink.ItemNameIterator iterator);
            private delegate IEnumerator<string> GetEnumeratorHandler(SimulatorLink.ItemNameIterator iterator);
        }
        /// <summary>
        /// Each signature must match the delegate that Module1.Invoke returns for its key. The link
        /// is passed first so the handler can act on this instance's fields.
        /// </summary>
        private delegate void RunHandler(SimulatorLink link);
        private delegate void ConnectHandler(SimulatorLink link);
        private delegate void SendHandler(SimulatorLink link, string message);
        private delegate void AcceptHandler(SimulatorLink link, TcpClient client);
        private delegate void DisconnectHandler(SimulatorLink link);
        private delegate void RefreshHandler(SimulatorLink link);
    }
}
