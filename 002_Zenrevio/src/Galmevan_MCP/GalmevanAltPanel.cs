/*
 * Drives a serial-attached panel opened at 38400 baud with one stop bit, and presents it to the
 * host through the IPanelView and IDeviceNotifier members. Construction registers the Changed
 * handler, sends the text FALA to the device and builds a tree node for display. Of the notifier
 * calls, only SetBacklight has an effect here. The others accept their arguments and return. The
 * value, buffer and update-flag fields start as zero, an empty string and true.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CyvoTor;
using BeldaLor;
using System.Runtime.CompilerServices;
namespace Galmevan_MCP
{
    internal partial class GalmevanAltPanel : SerialConnection, IPanelView, IDeviceNotifier
    {
        private int _currentValue;
        private int _pendingValue;
        private TreeNode _treeNode;
        /// <summary>
        /// Initialised to an empty string rather than left null.
        /// </summary>
        private string _buffer = "";
        /// <summary>
        /// Both update flags start true on every new instance.
        /// </summary>
        private bool _firstUpdate = true;
        private bool _needsUpdate = true;
        /// <summary>
        /// The base connection is given the port, a display label, a baud rate of 38400 and one
        /// stop bit.
        /// </summary>
        internal GalmevanAltPanel(string portName) : base(portName, "Galmevan alt", 38400, System.IO.Ports.StopBits.One)
        {
            // The handler is attached before the FALA command is written, so any Changed event
            // raised after the command goes out already has a handler.
            Changed += new ChangedHandler(OnChanged);
            SendText("FALA");
            _treeNode = new TreeNode("Galmevan alt panel");
            // The root node wraps the connection's own node as its single child, and
            // CreateTreeNode hands back this same root.
            _treeNode.Nodes.Add(GetTreeNode());
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetIndicatorState(GlobalEntityId m, IndicatorState n)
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
            // Reports the panel as active unconditionally, whatever the connection state.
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
            // The requested on/off value is not passed on, so UpdateBacklight is called the same
            // way for true and false.
            UpdateBacklight();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Refresh4()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Shutdown()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetLampState(GlobalEntityId m, bool n)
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
            return "GalmevanAlt";
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetIndicatorLevel(GlobalEntityId m, double n)
        {
        }
    }
}
