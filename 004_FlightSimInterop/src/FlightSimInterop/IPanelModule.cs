/*
 * Contract for a module identified by Name, Title and Key. It reads its settings from an XElement
 * and writes them back as a sequence of XElements. It builds an IPanelControl and a set of Windows
 * Forms controls for each instance number. It also answers queries about hardware addresses,
 * element labels and port options.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;

namespace FlightSimInterop;

internal interface IPanelModule
{
	string Name { get; }

	string Title { get; }

	string Key { get; }

	IPanelControl createImplementor(int instance);

	void loadConfig(XElement element);

	IEnumerable<XElement> createConfig();

	bool updateFromControls();

	Control[] getControls(int instance);

	InputControlType needGateSelector(CyvoTor.HardwareEntry entry);

	bool MatchesAddress(CyvoTor.HardwareAddress address, CyvoTor.IOElementType type);

	bool IsAddressBound(CyvoTor.HardwareAddress addr);

	string BuildElementLabel(bool output, int index, CyvoTor.IOElementType type);

	IEnumerable<CyvoTor.PortOption> GetPortOptions(CyvoTor.HardwareEntry entry, bool studioMode, CyvoTor.IOElementType compat);

	void Reset();
}
