/*
 * Plugin contract for a hardware family: it exposes a name, version and description, builds one
 * device per instance number, loads and emits its XML configuration, and supplies Windows Forms
 * controls per instance and reads them back. It also answers queries about port options, element
 * labels and which addresses or inputs are already in use.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;

namespace AircraftSystems
{
    public interface IHardwarePlugin
    {
        string Name { get; }

        string Version { get; }

        string Description { get; }

        IHardwareDevice createImplementor(int instance);

        void loadConfig(XElement element);

        IEnumerable<XElement> createConfig();

        bool updateFromControls();

        Control[] getControls(int instance);

        FieldDisplayType needGateSelector(CyvoTor.HardwareEntry entry);

        bool IsInputAssigned(CyvoTor.HardwareAddress address, CyvoTor.IOElementType type);

        bool IsAddressInUse(CyvoTor.HardwareAddress address);

        string BuildElementLabel(bool isOutput, int index, CyvoTor.IOElementType type);

        IEnumerable<CyvoTor.PortOption> GetPortOptions(CyvoTor.HardwareEntry entry, bool isOutput, CyvoTor.IOElementType type);

        void ResetConfiguration();
    }
}
