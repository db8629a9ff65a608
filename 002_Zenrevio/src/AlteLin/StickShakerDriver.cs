/*
 * Presents a stick shaker driver to the panel framework. It holds a UDP client connected to a
 * given endpoint and a tree node describing that connection. Every callback for entities,
 * indicators, colours, backlight, power and hardware outputs has an empty body, so calling them
 * changes no state here. GetEntityIndex maps no entity, and IsActive reports the driver as active.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;

namespace AlteLin
{
    internal partial class StickShakerDriver : IPanelView, IDeviceNotifier
    {
        /// <summary>
        /// UdpClient.Connect only fixes the default remote endpoint. UDP has no handshake, so the
        /// constructor succeeds whether or not anything listens there.
        /// </summary>
        private UdpClient udpClient;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        public string DriverName()
        {
            return "fscStickShaker";
        }

        /// <summary>
        /// Created once per driver. CreateTreeNode hands out this same instance on every call, so
        /// the child added in the constructor is always present.
        /// </summary>
        private TreeNode treeNode = new TreeNode("FSC Stickshaker driver");

        internal StickShakerDriver(IPEndPoint d)
        {
            udpClient = new UdpClient();
            udpClient.Connect(d);
            // The child node shows the address and port as formatted by IPEndPoint.ToString.
            treeNode.Nodes.Add("Connected to " + d.ToString());
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Shutdown()
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int? GetEntityIndex(BeldaLor.GlobalEntityId d)
        {
            // Null for every id: no entity is mapped to this driver.
            return null;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsActive()
        {
            // Always true, regardless of power state, since SetPowered stores nothing.
            return true;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TreeNode CreateTreeNode()
        {
            return treeNode;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OnStop()
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetPowered(bool d)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetEntityValue(BeldaLor.GlobalEntityId d, double e)
        {

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetEntityFlags(BeldaLor.GlobalEntityId d, bool e, bool f)
        {

        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateIndicator(BeldaLor.GlobalEntityId d, double e)
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UpdateIndicator(BeldaLor.GlobalEntityId d, CyvoTor.IndicatorState e)
        {

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetIndicatorColors(Dictionary<BeldaLor.IndicatorColor, int[]> d)
        {
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetBacklight(bool d)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetHardwareOutput(CyvoTor.HardwareAddress d, bool e, bool f)
        {
        }
    }
}
