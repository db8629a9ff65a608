/*
 * Registers FSUIPC support as a hardware plugin with fixed names, creates an IPanelView per slot,
 * and asks for the FSUIPC compound gate selector for every entry.
 */
using AlteLin;
using System.Windows.Forms;
using CyvoTor;

namespace AlteLin
{
    internal class FsuipcPlugin : PluginFactoryBase
    {
        public override IPanelView createImplementor(int slot)
        {
            return new IPanelView(this, slot);
        }
        #region implementation of HardwareImplFactory

        public override string InternalName()
        {
             // This internal name differs from the "fsuipc" returned by ShortName.
             return "fsuipcSupport";
        }

        public override string DisplayName()
        {
            return "FSUIPC support";
        }

        public override string ShortName()
        {
            return "fsuipc";
        }

        public override CyvoTor.GateSelectorEnum needGateSelector(CyvoTor.HardwareEntry entry)
        {
            return CyvoTor.GateSelectorEnum.FSUIPCCOMPOUND;
        }
        #endregion
    }
}
