/*
 * Contract for a pluggable hardware module. It names itself through a display name, category and
 * config section, and it loads and exports XML configuration. It builds WinForms controls for each
 * instance and reads them back through updateFromControls, and it creates an IPanelDevice for each
 * instance number. It also answers CyvoTor address, element-label and port-option queries used
 * during configuration.
 */
using CyvoTor;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;

namespace FlightSimBridge
{
    public interface IHardwareModule
    {
        string DisplayName { get; }
        string Category { get; }
        string ConfigSection { get; }

        /// <summary>
        /// The instance number picks the device to create; getControls takes the same kind of
        /// index.
        /// </summary>
        IPanelDevice createImplementor(int instance);

        void loadConfig(XElement element);

        IEnumerable<XElement> createConfig();

        bool updateFromControls();

        Control[] getControls(int instance);

        FsuipcFieldType needGateSelector(CyvoTor.HardwareEntry entry);

        bool SupportsElement(CyvoTor.HardwareAddress address, CyvoTor.IOElementType elementType);

        bool IsAddressValid(CyvoTor.HardwareAddress address);

        string GetElementLabel(bool isOutput, int index, CyvoTor.IOElementType elementType);

        IEnumerable<CyvoTor.PortOption> GetPortOptions(CyvoTor.HardwareEntry entry, bool isOutput, CyvoTor.IOElementType elementType);

        void Reset();
    }
}
