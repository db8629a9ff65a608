/*
 * Connects to a serial device at 38400 baud with one stop bit and exposes it as a panel view and
 * device notifier. The constructor hooks the Changed event, sends CL followed by CR LF, and builds
 * a named tree node that wraps the connection's own node. Refresh4 is the only notifier call that
 * talks to the device, sending BL with CR LF. GetIndicatorValue yields null for any id, and the
 * other setters do nothing with their arguments.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BeldaLor;
using CyvoTor;
using System.Runtime.CompilerServices;
namespace Galmevan_MCP
{
    internal partial class GalmevanIrsPanel : SerialConnection, IPanelView, IDeviceNotifier
    {
        private TreeNode _treeNode;
        /// <summary>
        /// Starts false by default, as no assignment is made here.
        /// </summary>
        private bool _connected;
        /// <summary>
        /// _lastLine and _lastDisplay start null, while _buffer below starts as an empty string.
        /// </summary>
        private string _lastLine;
        private string _lastDisplay;
        private string _buffer = "";
        /// <summary>
        /// Starts true on every new instance.
        /// </summary>
        private bool _firstUpdate = true;
        internal GalmevanIrsPanel(string portName) : base(portName, "Galmevan IRS", 38400, System.IO.Ports.StopBits.One)
        {
            // The handler is registered before the CL command is sent, so events raised after that
            // write already have a handler.
            Changed += new ChangedHandler(OnChanged);
            // Commands to this device end in CR LF, unlike the bare FALA sent by the alt panel.
            SendText("CL\r\n");
            _treeNode = new TreeNode("Galmevan IRS panel");
            _treeNode.Nodes.Add(GetTreeNode());
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int? GetIndicatorValue(GlobalEntityId m)
        {
            // No indicator values are tracked, so every id reports null, meaning no value is
            // available.
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetIndicatorState(GlobalEntityId m, IndicatorState n)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetLampState(GlobalEntityId m, bool n)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TreeNode CreateTreeNode()
        {
            return _treeNode;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsActive()
        {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetColorTable(Dictionary<IndicatorColor, int[]> m)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPowered(bool m)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAddressState(HardwareAddress m, bool n, bool o)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetBacklight(bool m)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Refresh4()
        {
            // Every Refresh4 call writes BL with a CR LF terminator, with no check of any stored
            // state first.
            SendText("BL\r\n");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Shutdown()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetGaugeValue(GlobalEntityId m, double n)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetSwitchPair(GlobalEntityId m, bool n, bool o)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetPanelName()
        {
            // The returned name differs from the tree node caption "Galmevan IRS panel".
            return "GalmevanIRS";
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetIndicatorLevel(GlobalEntityId m, double n)
        {
        }
    }
}
