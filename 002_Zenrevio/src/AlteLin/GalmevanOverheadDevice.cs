/*
 * Drives an overhead panel over a serial link at 38400 baud with one stop bit, acting as both a
 * panel view and a device notifier. The constructor routes incoming port data to
 * OnSerialDataReceived, sends the CON command and builds its tree node once. Most notifier calls
 * are accepted but do nothing, while SetBacklight resets the state.
 */
using System.Collections.Generic;
using System.IO.Ports;
using BeldaLor;
using CyvoTor;

namespace AlteLin
{
    internal partial class GalmevanOverheadDevice : SerialConnection, IPanelView, IDeviceNotifier
    {
        /// <summary>
        /// Each value is a distinct power of two, so several can be OR-ed together into one int as
        /// bit flags.
        /// </summary>
        private enum OverheadSystem
        {
            IRS = 1,
            Pressurisation = 2,
            Elec = 4,
            OutflowValve = 8
        }

        private System.Windows.Forms.TreeNode treeNode;
        private int? firstIndicatorValue;
        private int? secondIndicatorValue;
        private int? thirdIndicatorValue;
        private int activeSystems;
        private bool cabinSequenceActive;
        private bool flightSequenceActive;
        private string rightZone;
        private string leftZone;
        private string receiveBuffer = "";
        private Queue<string> commandQueue = new Queue<string>();
        private int updateDelay = 1;
        private bool powerEnabled = true;
        private bool outputEnabled = true;
        /// <summary>
        /// Sized from displayKeys, so it holds one slot per display key (six here, counting the
        /// null entry).
        /// </summary>
        private int[] groundValues = new int[GalmevanOverheadDevice.displayKeys.Length];

        /// <summary>
        /// Static, so it is initialised before instance fields such as groundValues read its
        /// length.
        /// </summary>
        private static string[] displayKeys = new[]
        {
            "ETL",
            null,
            "ETR",
            "EBL",
            "EBC",
            "EBR"
        };

        internal GalmevanOverheadDevice(string i) : base(i, "Galmevan overhead", 38400, StopBits.One)
        {
            // Subscribed before CON is sent, so data arriving in reply already reaches the
            // handler.
            base.portEvent += new SerialConnection.ChangedHandler(this.OnSerialDataReceived);
            this.SendText("CON\r");
            this.treeNode = new System.Windows.Forms.TreeNode("Galmevan overhead module");
            // Built once here; CreateTreeNode returns this same instance on every call.
            this.treeNode.Nodes.Add(this.GetTreeNode());
        }

        public bool IsActive()
        {
            return true;
        }

        public System.Windows.Forms.TreeNode CreateTreeNode()
        {
            return this.treeNode;
        }

        public string GetDeviceName()
        {
            return "GalmevanOverhead";
        }

        public void SetPowered(bool t)
        {
        }

        public void SetIndicatorColors(Dictionary<BeldaLor.IndicatorColor, int[]> t)
        {

        }

        public void SetHardwareIndicator(CyvoTor.HardwareAddress t, bool u, bool v)
        {
        }

        public void SetIndicatorState(GlobalEntityId t, IndicatorState u)
        {
        }

        public void SetIndicatorFlag(GlobalEntityId t, bool u)
        {
        }

        public void SetIndicatorFlags(GlobalEntityId t, bool u, bool v)
        {
        }

        public void SetBacklight(bool t)
        {
            // The flag is ignored: turning the backlight on or off both just reset state.
            this.ResetState();
        }

        public void Shutdown()
        {
        }

        public void SetIndicatorState(GlobalEntityId t, double u)
        {
        }
    }
}
