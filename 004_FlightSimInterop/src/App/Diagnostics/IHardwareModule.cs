/*
 * Declares a hardware module: its name, description and version, an implementor and controls for
 * each instance number, XML config loading and creation, updates read from controls, and per-entry
 * gate selector kinds, address and element checks, port options and element labels, plus a state
 * reset.
 */
using System.Xml.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using CyvoTor;

namespace App.Diagnostics {
internal interface IHardwareModule {
string ModuleName{ get; } string ModuleDescription{ get; } string ModuleVersion{ get; }
IPanelModel createImplementor(int instance);
void loadConfig(XElement element);

IEnumerable<XElement> createConfig();

bool updateFromControls();

Control[] getControls(int instance);

 		GateSelectorKind needGateSelector(HardwareEntry entry);
bool SupportsElement(HardwareAddress address,IOElementType elementType);
bool IsAddressValid(HardwareAddress address);
string BuildElementLabel(bool isOutput,int index,IOElementType elementType);
IEnumerable<PortOption> GetPortOptions(HardwareEntry entry,bool isOutput, IOElementType elementType);
void ResetState(); }}
