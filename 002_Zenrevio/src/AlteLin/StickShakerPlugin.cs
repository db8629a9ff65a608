/*
 * Adds a stick shaker plugin on top of NetworkConfigPanel: the constructor fixes SlotIndex, and
 * each implementor is a new StickShakerDriver built from the panel's RemoteEndPoint.
 */
using AlteLin;
using System.Windows.Forms;

namespace AlteLin
{
    internal class StickShakerPlugin : NetworkConfigPanel
    {
        #region implementation of HardwareImplFactory
        public override string DisplayName()
        {
            return "FSC Stickshaker";
        }

        public override string ShortName()
        {
            return "fscStickShaker";
        }

        public override string InternalName()
        {
            return "fscStickShaker";
        }

        public StickShakerPlugin()
        {
            SlotIndex = 12345;
        }

        public override IPanelView createImplementor(int slot)
        {
            // The slot argument is ignored; every driver uses the same RemoteEndPoint.
            return new StickShakerDriver(RemoteEndPoint);
        }

        public override CyvoTor.GateSelectorEnum needGateSelector(CyvoTor.HardwareEntry entry)
        {
            // No gate selector is requested for any entry.
            return CyvoTor.GateSelectorEnum.NONE;
        }
        #endregion
    }
}
