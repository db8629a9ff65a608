/*
 * Adds FDS panel support to the plugin system, sending plain text commands through
 * External.SendCommand. On configuration, createConfig passes through the base elements and then
 * adds a default "fds" element built by ParseConfigElement. loadConfig then gives each ConfigEntry
 * its Radio and Kind from the matching radios element. Combo box handlers set an entry's
 * ActiveState, Radio and Kind, then call ConfigEntry.SetIndicatorState. That method sends button,
 * indicator and radio-mode commands only when a value changes. The last sent states are kept in
 * static fields shared by every instance, and work is serialized on syncRoot, then sendLock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Management;
using CyvoTor;
using System.Windows.Forms;
using AlteLin;

namespace AlteLin
{
    using External = ExternalSimRadios.ExternalSimRadios;
    /// <summary>
    /// The static constructor sets FdsCode to "FDS", so ShortName returns "FDS" while InternalName
    /// returns the lowercase "fds" that also serves as the config key and gate node name.
    /// </summary>
    internal class FdsHardwarePlugin : PluginFactoryBase
    {
        #region implementation of HardwareImplFactory
        public override string ShortName()
        {
            return FdsCode;
        }

        public override string DisplayName()
        {
            return "FDS hardware support";
        }

        public override string InternalName()
        {
            return "fds";
        }

        /// <summary>
        /// Each call returns a new IPanelView bound to this factory and the given slot.
        /// </summary>
        public override IPanelView createImplementor(int slot)
        {
            return new IPanelView(this, slot);
        }

        /// <summary>
        /// Create the configuration for the FDS (controlled via UDP)
        /// </summary>
        /// <doc>
        /// <description> This named element FDS will create a hardware implementation for the FDS which uses the network.</description>
        /// <doc_tag class="tag">config</doc_tag>
        /// <doc_tag class="path">fds</doc_tag>
        /// <doc_tag class="subelem">ipaddress</doc_tag>
        /// <doc_tag class="subelem">subnet</doc_tag>
        /// <doc_tag class="subelem">radios</doc_tag>
        /// </doc>
        public override IEnumerable<XElement> createConfig()
        {

            // Because this is an iterator, nothing below runs until a caller enumerates past the
            // base elements, so the default node is only added then.
            foreach (XElement maybe in base.createConfig())
            {
                yield return maybe;
            }

            // it's our job to create any config nodes we need
            string ipConfigKey = "fds";
            // Any existing child element of configNode, whatever its name, stops the default from
            // being added; the new element goes into configNode and is not yielded.
            if (!configNode.HasElements)
                configNode.Add(ParseConfigElement(ipConfigKey));
            yield break;
        }

        public override void loadConfig(XElement config)
        {
            // Base loading runs first; the loop below reads entries and configNode after it has
            // finished.
            base.loadConfig(config);

            foreach (ConfigEntry fdscp in entries.Values)
            {
                // The match lowercases the element's name attribute only, so name "Pilot" matches
                // NodeName "pilot". A radios element without a name attribute makes .Value throw a
                // NullReferenceException.
                XElement maybeRadios = configNode.Elements("radios").FirstOrDefault((r) => r.Attribute("name").Value.ToLower() == fdscp.NodeName);
                if (null != maybeRadios)
                {
                    // ActiveState true picks activeRadio, false picks standbyRadio, and null picks
                    // offRadio.
                    XElement maybeRadio = fdscp.ActiveState.HasValue ?
                        maybeRadios.Element(fdscp.ActiveState.Value ? "activeRadio" : "standbyRadio") :
                        maybeRadios.Element("offRadio");

                    // If the chosen child is missing, id and level are read from the radios
                    // element's own attributes instead.
                    maybeRadio = maybeRadio == null ? maybeRadios : maybeRadio;

                    // Enum.Parse is case-sensitive and throws ArgumentException on an unknown
                    // name; ParseConfigElement writes the enum ToString() names, so its defaults
                    // parse back.
                    fdscp.Radio = (BeldaLor.RadioIDEnum)Enum.Parse(typeof(BeldaLor.RadioIDEnum), maybeRadio.Attribute("id").Value);
                    fdscp.Kind = (CockpitBridge.PanelKind)Enum.Parse(typeof(CockpitBridge.PanelKind), maybeRadio.Attribute("level").Value);
                }
            }
        }

        public override CyvoTor.GateSelectorEnum needGateSelector(CyvoTor.HardwareEntry entry)
        {
            // The same dropdown selector is returned whatever the entry.
            return CyvoTor.GateSelectorEnum.DROPDOWN;
        }

        public override bool HasPortOptions
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region data and impl
        static FdsHardwarePlugin()
        {
            FdsCode = "FDS";
            defaultNodes = new Dictionary<string, XElement>();
        }

        /// <summary>
        /// This holds the last pilot transmit state sent, and it is shared by every instance and
        /// entry. A repeated request for the same state therefore sends nothing.
        /// </summary>
        static bool pilotButtonState = false;
        /// <summary>
        /// This caches the last sent state per side button, at the button value minus 1, so button
        /// values 1 through 11 fit. Button value n comes from indicator index n + 2.
        /// </summary>
        static bool[] indicatorStates = new bool[11];
        /// <summary>
        /// Holds template nodes by node name; ParseConfigElement and GetGateItems read it.
        /// </summary>
        static Dictionary<string, XElement> defaultNodes;

        /// <summary>
        /// This node carries one panel position's radio selection. ActiveState is true for active,
        /// false for standby and null for off. Radio and Kind are derived from it, and NodeName is
        /// the key used in entries and the radios config.
        /// </summary>
        private class ConfigEntry : CockpitBridge.DeviceNode
        {
            public bool? ActiveState { get; set; }
            public BeldaLor.RadioIDEnum? Radio { get; set; }
            public CockpitBridge.PanelKind Kind { get; set; }
            public string NodeName { get; set; }

            /// <summary>
            /// Index 1 drives the pilot transmit button. An index above 2 maps to a side button at
            /// index - 2, so index 3 becomes button value 1 and uses cache slot 0.
            /// </summary>
            public void SetIndicatorState(bool state, int index)
            {
                // Holding syncRoot keeps this update from interleaving with Reset and with updates
                // from other entries.
                lock (syncRoot)
                {
                    // Only Active entries send button or indicator commands; Standby and Off
                    // entries still record the state and can switch the radio below.
                    bool isActive =
                        Kind == CockpitBridge.PanelKind.Active;

                    // The state is stored before any index filtering, so a call with index 0 or 2
                    // still updates it.
                    nodeInfos[this].State = state;
                    if (isActive)
                    {
                        if (index == 1)
                        {
                            bool teststate = (state && Kind == CockpitBridge.PanelKind.Active);

                            // For example, two calls with state true send "SET:PLT,BTN,<Transmit
                            // value>,1" once; a later false sends the matching ",0" command.
                            if (teststate != pilotButtonState)
                            {
                                pilotButtonState = teststate;
                                string cmd = "SET:PLT,BTN," + (int)PilotButton.Transmit + "," + (teststate ? "1" : "0");
                                External.SendCommand(12345, cmd);
                            }

                        }
                        else if (index > 2)
                        {
                            // Indexes 0 and 2 skip both branches. Index 4 becomes button value 2
                            // and uses cache slot 1.
                            FdsSideButton button = (FdsSideButton)(index - 2);

                            bool isTransmit = button == FdsSideButton.Transmit;

                            // Each named side button gets its own indicator code; any other button
                            // value falls through to IndicatorCode.Off.
                            IndicatorCode indicator = 
                                isTransmit ?
                                    IndicatorCode.Transmit :
                                    button == FdsSideButton.Vhf1 ?
                                        IndicatorCode.Vhf1 :
                                        button == FdsSideButton.Vhf2 ?
                                            IndicatorCode.Vhf2 :
                                            button == FdsSideButton.Vhf3 ?
                                                IndicatorCode.Vhf3 :
                                                button == FdsSideButton.Hf1 ?
                                                    IndicatorCode.Hf1 :
                                                    button == FdsSideButton.Hf2 ?
                                                        IndicatorCode.Hf2 :
                                                        button == FdsSideButton.Pa ? IndicatorCode.Pa : IndicatorCode.Off;

                            // sendLock keeps the cache check, the cache update and the send
                            // together.
                            lock (sendLock)
                            {
                                if ((isActive && state) != indicatorStates[(int)button - 1])
                                {
                                    // cache last state
                                    indicatorStates[(int)button - 1] = isActive && state;
                                    // For index 3 this sends "SET:FDS,IND,1,<indicator value>",
                                    // and only when slot 0 held the opposite state.
                                    string command = "SET:FDS,IND," + (int)button + "," + (int)indicator;
                                    External.SendCommand(12345, command);
                                }
                            }
                        }
                    }

                    // The radio switch runs for any Kind. It needs an assigned Radio and a panel
                    // whose selection differs, so the same radio is not selected and announced
                    // twice.
                    if (null != radioPanel && null != Radio && null != Kind &&
                        radioPanel.SelectedRadio != Radio)
                    {
                        // A radio missing from availableRadios leaves the panel and the device
                        // unchanged.
                        if (availableRadios.ContainsKey(Radio.Value))
                        {
                            radioPanel.SelectedRadio = Radio.Value;

                            string mode = isActive ? "ON" : "STBY";
                            // The COM field is 1 for Com1 or Com2 and 2 for any other radio. For
                            // example, Com2 on a Standby entry sends "SET:FDS,COM,1,STBY".
                            bool isCom = BeldaLor.RadioIDEnum.Com1 == Radio || BeldaLor.RadioIDEnum.Com2 == Radio;

                            string radioCommand = $"SET:FDS,COM,{(isCom ? 1 : 2)},{mode}";
                            External.SendCommand(12345, radioCommand);
                        }
                    }
                }
            }
        }

        public override void Reset()
        {
            // Combo boxes are re-enabled under the same lock that SetIndicatorState takes, before
            // the base reset runs.
            lock (syncRoot)
            {
                foreach (ConfigEntry fdscp in entries.Values)
                {
                    // always allow the combobox to change state
                    ComboBox comboBox = comboBoxes[fdscp];
                    comboBox.Enabled = true;
                 }

                base.Reset();
            }
        }

        /// <summary>
        /// As an iterator, this does its work only when enumerated: it yields the base nodes first.
        /// Then, for each node name, it builds a ConfigEntry, an HTML row with a select element and
        /// a DeviceNode.
        /// </summary>
        private IEnumerable<CockpitBridge.DeviceNode> GetGateItems()
        {
            foreach (CockpitBridge.DeviceNode maybe in base.GetDeviceNodes())
                yield return maybe;

            // This adds "fds" to the names processed below.
            nodeNames.Add("fds");
            foreach (string nodeName in nodeNames)
            {
                string maybeNode = nodeName;

                XElement maybeXmlNode = hardwareNode.Element(maybeNode);
                // A node missing from hardwareNode is copied from defaultNodes, which throws
                // KeyNotFoundException if no template exists for that name. The node is then
                // marked changed and added, and appended so it is written on save.
                if (null == maybeXmlNode)
                {
                    maybeXmlNode = defaultNodes[maybeNode];
                    changedNodes.Add(maybeNode);
                    addedNodes.Add(maybeNode);
                    hardwareNode.Add(maybeXmlNode); // make sure its written on save
                }

                // Missing display or description attributes make .Value throw a
                // NullReferenceException.
                ConfigEntry entry = new ConfigEntry()
                {
                    Display = maybeXmlNode.Attribute("display").Value,
                    Description = maybeXmlNode.Attribute("description").Value
                };

                // nodeInfos maps the entry to its node name, and entries maps the name to the
                // entry; loadConfig and the combo handlers find entries through these.
                nodeInfos.Add(entry, new Tuple<string, string>(maybeNode, ""));
                entries.Add(maybeNode, entry);
                entry.NodeName = maybeNode;

                // add content
                HtmlRow maybeTr = browser.Document.CreateElement("tr");

                nodeInfos[entry].TrElement = maybeTr;
                browser.Document.Body.AppendChild(maybeTr);
                // The select id comes from HtmlIds.ComboId, so the lookup just below can find the
                // same element.
                string html = "<tr><td align=\"right\">" + entry.DisplayName() + ":</td>";
                html += "<td><select id=\"" + HtmlIds.ComboId(nodeName) + "\" style=\"width:165px\"></select></td></tr>";
                maybeTr.InnerHtml = html;

                ComboBox comboBox = (ComboBox)browser.Document.GetElementById(HtmlIds.ComboId(nodeName));
                comboBoxes[entry] = comboBox;
                // The combo box stays disabled until Reset enables it.
                comboBox.Enabled = false;

                // With noEmptyEntry true, a selected index maps straight to the same index in
                // gates.
                FillGateCombo(comboBox, radioPanels, true);
                // The yielded node pairs CustomImplInterface.ShortName() with the node name.
                yield return new CockpitBridge.DeviceNode(CustomImplInterface.ShortName(), maybeNode);
            }
        }
        /// <summary>
        /// This attaches a selection handler to the combo box and adds no items itself.
        /// </summary>
        void FillGateCombo(ComboBox comboBox, List<CockpitBridge.DeviceNode> gates, bool noEmptyEntry)
        {
            comboBox.SelectedIndexChanged += delegate (object sender, EventArgs e)
            {
                ConfigEntry entry = nodeInfos[sender].UserData;
                UpdateSelection(entry.Description, sender, gates, noEmptyEntry);
                // With noEmptyEntry false, index 0 is treated as an empty entry, so selecting
                // index 1 maps to gates[0]. With it true, index 1 maps to gates[1].
                setConfigForNode(hardwareNode, entry.NodeName, gates[((ComboBox)sender).SelectedIndex - (noEmptyEntry ? 0 : 1)].hardwareKey, "type", true);
                changedNodes.Add(entry.NodeName);

                // Clearing ActiveState and Radio returns the entry to no radio. The call below
                // with index 0 then only records state false, and the radio switch is skipped
                // because Radio is null.
                entry.ActiveState = null;
                entry.Radio = null;

                // clear the rest of the state
                entry.SetIndicatorState(false, 0);
            };
        }
        /// <summary>
        /// The handler records "last-radio-changed" for the node, assigns the radio and works out
        /// ActiveState and Kind from the selected index.
        /// </summary>
        void FillRadioCombo(BeldaLor.RadioIDEnum radio, ComboBox comboBox, List<CockpitBridge.DeviceNode> gates)
        {
            comboBox.SelectedIndexChanged += delegate (object sender, EventArgs e)
            {
                ConfigEntry entry = nodeInfos[sender].UserData;
                UpdateSelection(entry.Description, sender, gates);
                setConfigForNode(entry.NodeName, "last-radio-changed", radio.ToString());
                changedNodes.Add(entry.NodeName);

                entry.Radio = radio;

                switch (radio)
                {
                    case BeldaLor.RadioIDEnum.Com2:
                        {
                            entry.ActiveState = null;
                            break;
                        }
                    default:
                        {
                            // Index 0 gives null (off), index 1 gives true (active), and any
                            // higher index gives false (standby); Com2 is always null.
                            entry.ActiveState = ((ComboBox)sender).SelectedIndex > 0 ? new Nullable<bool>(((ComboBox)sender).SelectedIndex == 1) : null;
                            break;
                        }
                }

                ConfigEntry entryCopy = entry;
                bool? activeState = entryCopy.ActiveState;
                // For example, Com1 at index 2 gives ActiveState false, so Kind becomes Standby;
                // index 1 gives Active, and a null state gives Off.
                if (activeState.GetValueOrDefault() == false & activeState.HasValue)
                    entryCopy.Kind = CockpitBridge.PanelKind.Standby;
                activeState = entryCopy.ActiveState;
                if (activeState.GetValueOrDefault() == true & activeState.HasValue)
                    entryCopy.Kind = CockpitBridge.PanelKind.Active;
                else if (!activeState.HasValue)
                    entryCopy.Kind = CockpitBridge.PanelKind.Off;

                // clear the rest of the state
                entry.SetIndicatorState(false, 0);
            };
        }

        // this function insures that the fds configuration exists once its requested when the screen is loaded
        // and to insure all radios are present for each fds, and finally to setup initial config if its not already setup,
        internal static XElement ParseConfigElement(string name)
        {
            // The element records the current network address and mask, with its network element
            // set to disabled.
            string ipAddress = CurrentIPNetworkAddress;
            string subnetMask = CurrentIPSubnetMask;

            XElement existing;
            // When a template exists, each id and level comes from it, falling back to Com1 and
            // Active. Without one, every radio is Com1 at level Active. existing.Element("radios")
            // returns the first radios child, so pilot and copilot read the same values.
            defaultNodes.TryGetValue(name, out existing);

            // The radios names pilot, copilot and observer are what loadConfig matches against
            // NodeName; observer only has an offRadio.
            XElement maybe = new XElement(FdsElementName.create(),
                    new XAttribute("name", name),
                    NetworkElement.create()
                        .SetAttribute("enable", false)
                        .SetAttribute("ipaddress", ipAddress)
                        .SetAttribute("subnet", subnetMask),
                new XElement("radios",
                            new XAttribute("name", "pilot"),
                            new XElement("activeRadio",
                                new XAttribute("id", existing == null ? BeldaLor.RadioIDEnum.Com1.ToString() : existing.Element("radios").Element("activeRadio").GetStringAttributeValue("id", BeldaLor.RadioIDEnum.Com1.ToString())),
                                new XAttribute("level", existing == null ? CockpitBridge.PanelKind.Active.ToString() : existing.Element("radios").Element("activeRadio").GetStringAttributeValue("level", CockpitBridge.PanelKind.Active.ToString()))
                            ),
                            new XElement("standbyRadio",
                                new XAttribute("id", existing == null ? BeldaLor.RadioIDEnum.Com1.ToString() : existing.Element("radios").Element("standbyRadio").GetStringAttributeValue("id", BeldaLor.RadioIDEnum.Com1.ToString())),
                                new XAttribute("level", existing == null ? CockpitBridge.PanelKind.Active.ToString() : existing.Element("radios").Element("standbyRadio").GetStringAttributeValue("level", CockpitBridge.PanelKind.Active.ToString()))
                            )
                ),
                new XElement("radios",
                            new XAttribute("name", "copilot"),
                            new XElement("activeRadio",
                                new XAttribute("id", existing == null ? BeldaLor.RadioIDEnum.Com1.ToString() : existing.Element("radios").Element("activeRadio").GetStringAttributeValue("id", BeldaLor.RadioIDEnum.Com1.ToString())),
                                new XAttribute("level", existing == null ? CockpitBridge.PanelKind.Active.ToString() : existing.Element("radios").Element("activeRadio").GetStringAttributeValue("level", CockpitBridge.PanelKind.Active.ToString()))
                            ),
                            new XElement("standbyRadio",
                                new XAttribute("id", existing == null ? BeldaLor.RadioIDEnum.Com1.ToString() : existing.Element("radios").Element("standbyRadio").GetStringAttributeValue("id", BeldaLor.RadioIDEnum.Com1.ToString())),
                                new XAttribute("level", existing == null ? CockpitBridge.PanelKind.Active.ToString() : existing.Element("radios").Element("standbyRadio").GetStringAttributeValue("level", CockpitBridge.PanelKind.Active.ToString()))
                            )
                ),
                new XElement("radios",
                            new XAttribute("name", "observer"),
                            new XElement("offRadio",
                                new XAttribute("id", existing == null ? BeldaLor.RadioIDEnum.Com1.ToString() : existing.Element("radios").Element("offRadio").GetStringAttributeValue("id", BeldaLor.RadioIDEnum.Com1.ToString())),
                                new XAttribute("level", existing == null ? CockpitBridge.PanelKind.Active.ToString() : existing.Element("radios").Element("offRadio").GetStringAttributeValue("level", CockpitBridge.PanelKind.Active.ToString()))
                            )
                )
            );

            // The new element is returned without being stored in defaultNodes; the caller adds it
            // to configNode.
            return maybe;
        }
        #endregion
    }
}
