/*
 * Contract for a hardware plugin. It covers three descriptive strings and a factory that builds an
 * IServiceTarget for a numbered instance. It also covers XML loading and creation of settings, and
 * Windows Forms controls per instance whose edits updateFromControls reads back. Finally, it
 * includes checks and descriptions for CyvoTor addresses, ports and gate selection, plus
 * ReleaseResources.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using System.Windows.Forms;

namespace Aircraft_Systems
{    
    internal interface IHardwarePlugin
    {
        string DisplayName { get; }
        string Description { get; }
        string Category { get; }

        IServiceTarget createImplementor(int instance);

        void loadConfig(XElement element);
        IEnumerable<XElement> createConfig();

        bool updateFromControls();

        Control[] getControls(int instance);
        GateSelectorMode needGateSelector(CyvoTor.HardwareEntry entry);

        bool IsAddressSupported(CyvoTor.HardwareAddress address, CyvoTor.IOElementType elementType);

        bool IsAddressValid(CyvoTor.HardwareAddress address);

        string GetPortDescription(bool flag, int index, CyvoTor.IOElementType elementType);

        IEnumerable<CyvoTor.PortOption> GetPortOptions(CyvoTor.HardwareEntry entry, bool flag, 
            CyvoTor.IOElementType elementType);

        void ReleaseResources();
    }
}
