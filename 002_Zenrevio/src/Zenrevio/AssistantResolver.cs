/*
 * Configures a radio hardware driver: it loads its settings from XML into static state, writes
 * them back as XML, builds the FDS driver when enabled, and runs an advanced settings dialog. The
 * shared static state holds a flag (namesHandle), eleven option booleans (propStoreMap) and one
 * XML element per radio serial (nodeAvailable). loadConfig fills that state, doAdvanced changes it
 * from the dialog, createConfig serializes it, and SavePackage hands out a radio's element by
 * serial. doAdvanced merges the driver's live radios with radios read from the host service's
 * advanced config data. It switches them into setup mode while the dialog is open, then rebuilds
 * the per-serial elements and pushes the new config to the host service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FSUIPC;
using System.Xml.Linq;
using CyvoTor;
using ValvaFen;
using BeldaLor;
using System.Windows.Forms;
using System.ComponentModel;
using ObdeTro;
using ZenreVio;

namespace ZenreVio
{
    internal sealed class AssistantResolver : CyvoTor.CheckBoxConfigurator 
    {
        /// <summary>
        /// Holds the element last passed to loadConfig and stays null until loadConfig runs;
        /// createImplementor hands it to the driver.
        /// </summary>
        XElement configElement;

        public AssistantResolver()
        {
        }

        /// <summary>
        /// The static fields are shared by every instance and survive reloads: loadConfig
        /// overwrites them, doAdvanced edits them and createConfig writes them out.
        /// </summary>
        internal static bool namesHandle = false;
        /// <summary>
        /// Eleven slots, where slot i matches the attribute formatted with number i + 1 and the
        /// dialog's option(i + 1) checkbox, so slot 0 pairs with 1 and slot 10 with 11.
        /// </summary>
        internal static bool[] propStoreMap = new bool[11];
        public static string parentNames = NetworkConverter.AttachTemplate(47943);

        /// <summary>
        /// Keyed by the radio's serial attribute value, so a later element with the same serial
        /// replaces an earlier one.
        /// </summary>
        internal static Dictionary<string, XElement> nodeAvailable = new Dictionary<string, XElement>();


        public override string Family
        {
            get
            {
                return AssistantResolver.parentNames;
            }
        }

        /// <summary>
        /// Description of this Configurator / Driver
        /// </summary>
        public override string configDescription
        {
            get
            {
                return NetworkConverter.AttachTemplate(47803);
            }
        }

        /// <summary>
        /// Name of the config element in the config XML, e.g. <myconfig></myconfig>
        /// </summary>
        public override string xmlName
        {
            get
            {
                return NetworkConverter.AttachTemplate(47844);
            }
        }

        /// <summary>
        /// Create the Implementor (driver class) based on this config
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public override IHardwareImplementor createImplementor(int instance)
        {
            if (!this.enabled)    // if this Configurator is not activated, then return null
                return null;

            // Builds a new driver on every call, giving it the shared Hal instance and the stored
            // config element.
            return new ValvaFen.FDS(CyvoTor.Hal.instance, configElement, true);
        }

        /// <summary>
        /// (Re)load / apply / update the config, this is called whenever the config of this element
        /// needs to be refreshed, or when the configuration has changed
        /// </summary>
        /// <param name="element">The xml element that contains the configuration data</param>
        public override void loadConfig(XElement element)
        {
            configElement = element;
            // configElement is stored before the base load runs, so the base class's work on this
            // element happens after createImplementor can already see it.
            base.loadConfig(element);

            XAttribute attr = element.Attribute(NetworkConverter.AttachTemplate(47851));
            // Set to true only when the attribute is present and its value matches exactly; unlike
            // the per-option check below, the value is not lowercased first.
            namesHandle = (attr != null && attr.Value == NetworkConverter.AttachTemplate(18028));

            XElement basicProfile = element.Element(NetworkConverter.AttachTemplate(47872));
            // When this child element is missing, propStoreMap keeps whatever values it held
            // before, because it is static and is not reset here.
            if (basicProfile != null)
            {
                for (int i = 0; i < propStoreMap.Length; i++)
                {
                    // For i = 0 the format gets the number 1, so slot 0 reads the first numbered
                    // attribute.
                    string attrString = string.Format(NetworkConverter.AttachTemplate(47889), i + 1);
                    propStoreMap[i] = (basicProfile.Attribute(attrString) != null && basicProfile.Attribute(attrString).Value.ToLower() == NetworkConverter.AttachTemplate(18028));
                }
            }

            // nodeAvailable is not cleared first, so radios from an earlier load stay unless an
            // element with the same serial replaces them; elements without the serial attribute
            // are skipped.
            foreach (XElement elem in element.Elements(NetworkConverter.AttachTemplate(47904)))    // loop for each radio element
            {
                XAttribute serialAttr = elem.Attribute(NetworkConverter.AttachTemplate(17463));
                if (serialAttr != null)
                {
                    nodeAvailable[serialAttr.Value] = elem;
                }
            }
        }

        /// <summary>
        /// Create the config for this element
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<XElement> createConfig()
        {
            // The first element from the base config is extended in place and returned, so the
            // base settings come first, followed by this configurator's additions.
            XElement first = base.createConfig().FirstOrDefault();

            // The flag is written as one of two template strings; loadConfig reads it back as true
            // only for the first of them.
            first.Add(new XAttribute(NetworkConverter.AttachTemplate(47851), (namesHandle ? NetworkConverter.AttachTemplate(18028) : NetworkConverter.AttachTemplate(79958))));
            XElement basic = new XElement(NetworkConverter.AttachTemplate(47872));
            for (int i = 0; i < propStoreMap.Length; i++)
            {
                // Each option is written from a bool, so XAttribute stores the XML form of true or
                // false, which loadConfig lowercases before comparing.
                basic.Add(new XAttribute(string.Format(NetworkConverter.AttachTemplate(47889), i + 1), propStoreMap[i]));
            }
            first.Add(basic);

            // Per-radio elements are emitted only while the configurator is enabled; when it is
            // disabled, the radio settings are left out of the output.
            if (enabled)
            {
                foreach (XElement elem in nodeAvailable.Values)    // loop for each radio element
                {
                    first.Add(elem);
                }
            }

            // The method is an iterator, so none of this body runs until a caller enumerates the
            // result, as doAdvanced does with First().
            yield return first;

            yield break;
        }

        public override CyvoTor.GateSelectorEnum needGateSelector(CyvoTor.HardwareEntry entry)
        {
            return CyvoTor.GateSelectorEnum.DROPDOWN;
        }


        /// <summary>
        /// Return possible input or output ports for a specified entry and element.
        /// </summary>
        /// <param name="entry"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public override IEnumerable<PortOption> getPortOptions(CyvoTor.HardwareEntry entry, bool isInput, IOElementType type)
        {
            // Switches and indicators both draw from the entry's output count and analog elements
            // from its input count; any other type yields no options. With outputs = 3 this yields
            // indices 0, 1 and 2, labelled with 1, 2 and 3.
            if (type == IOElementType.SWITCH || type == IOElementType.INDICATOR)
            {
                for (int i = 0; i < entry.outputs; i++)
                {
                    yield return new PortOption(string.Format(NetworkConverter.AttachTemplate(221346), i + 1), i, i);
                }
            }
            else if (type == IOElementType.ANALOG)
            {
                for (int i = 0; i < entry.inputs; i++)
                {
                    yield return new PortOption(string.Format(NetworkConverter.AttachTemplate(99917), i+1), i, i);
                }
            }

            yield break;
        }

        public override bool hasAdvanced
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Read the radios stored in the remote advanced config data.
        /// </summary>
        private IEnumerable<FDS.IRadio> loadConfigRadios()
        {
            IEnumerable<string> configData = AlteLin.HardwareHostService.getAdvancedConfigData(parentNames);
            // The projection is lazy, so each string is parsed only when the result is enumerated.
            // The serial and type attributes are read unconditionally, while the radio id and
            // captain attributes are optional and stay null when absent.
            return configData.Select<string, FDS.IRadio>(data =>
            {
                XElement radioElement = XElement.Parse(data);
                XAttribute radioAttr = radioElement.Attribute(NetworkConverter.AttachTemplate(17463));
                XAttribute captainAttr = radioElement.Attribute(NetworkConverter.AttachTemplate(221361));
                string serial = radioElement.Attribute(NetworkConverter.AttachTemplate(83911)).Value;
                FDS.RadioTypeEnum radioType = (FDS.RadioTypeEnum)Enum.Parse(typeof(FDS.RadioTypeEnum), radioElement.Attribute(NetworkConverter.AttachTemplate(18313)).Value);

                RadioIDEnum? radio = null;
                if (radioAttr != null)
                {
                    radio = (RadioIDEnum)Enum.Parse(typeof(RadioIDEnum), radioAttr.Value);
                }

                bool? mcomCaptain = null;
                if (captainAttr != null)
                {
                    mcomCaptain = bool.Parse(captainAttr.Value);
                }

                return new ConfigRadio { radioType = radioType, radio = radio, mcomCaptain = mcomCaptain, serial = serial };
            });
        }

        /// <summary>
        /// Stands in for a radio known only from the stored config data, carrying the fields the
        /// dialog edits; unlike a driver radio, it has no live device behind it.
        /// </summary>
        class ConfigRadio : FDS.IRadio
        {
            int? location;

            bool? captain;

            BeldaLor.RadioIDEnum? radioSel;

            private FDS.RadioTypeEnum typeOfRadio;
            public FDS.RadioTypeEnum radioType { get { return this.typeOfRadio; } set { this.typeOfRadio = value; } }

            private string serialNumber;
            public string serial { get { return this.serialNumber; } set { this.serialNumber = value; } }

            public bool? mcomCaptain
            {
                get
                {
                    return this.captain;
                }

                set
                {
                    this.captain = value;
                }
            }

            public RadioIDEnum? radio
            {
                get
                {
                    return this.radioSel;
                }

                set
                {
                    this.radioSel = value;
                }
            }

            /// <summary>
            /// Builds one element carrying the enable flag, this radio's serial and the given id,
            /// and sends it as a single-item array to the host service under the family name.
            /// </summary>
            public void setupMode(bool enable, int id)
            {
                this.location = id;
                String serial = AssistantResolver.parentNames;
                String[] appData = new String[1];
                String[] arrayOfString = appData;
                int i = 0;
                XName first = NetworkConverter.AttachTemplate(47917);
                object[] args = new object[3];
                args[0] = new XAttribute(NetworkConverter.AttachTemplate(84213), enable.ToString());
                args[1] = new XAttribute(NetworkConverter.AttachTemplate(83911), this.serial);
                args[2] = new XAttribute(NetworkConverter.AttachTemplate(221331), id);
                arrayOfString[i] = new XElement(first, args).ToString();
                AlteLin.HardwareHostService.SetProfile(serial, appData);
            }
        }



        public override void doAdvanced()
        {
            // Without a running driver instance there is no radio list to build, so no dialog is
            // shown.
            if (FDS.instance == null)
            {
                return;
            }

            // The dialog lists the radios currently reported by the running driver, plus any that
            // exist only in the remote advanced config data. Config radios whose serial is already
            // reported by the driver are skipped, so each one is shown once.
            List<FDS.IRadio> localRadios = FDS.instance.getRadios().ToList();      // add enabled radios from Instance, but also add the disabled from any config
            // ToList copies the filtered config radios before AddRange runs. Otherwise the Any
            // check would enumerate localRadios while AddRange is inserting into it, which List
            // does not allow.
            localRadios.AddRange(loadConfigRadios().Where(c => !localRadios.Any(r => r.serial == c.serial)).ToList());

            int location = 0;

            // Radios are numbered 1 to n in list order; with three radios they get 1, 2 and 3.
            // These are the same 1-based numbers that assignRadio and assignMcom turn back into
            // list indices.
            localRadios.ForEach(r => r.setupMode(true, ++location));

            AlteLin.RadioSettingsForm frm = new AlteLin.RadioSettingsForm(localRadios, namesHandle, propStoreMap);
            System.Windows.Forms.DialogResult result = frm.ShowDialog();

            // Setup mode is switched off for every radio whether the dialog was accepted or
            // cancelled, before the result is checked.
            localRadios.ForEach(r => r.setupMode(false, 0));


            // A cancelled dialog leaves all static state and radio assignments unchanged.
            if (result != System.Windows.Forms.DialogResult.OK)
                return;

            namesHandle = frm.autoStartCheck.Checked;

            // Each call first clears its radio id from every other radio, so after these calls
            // each id sits on at most one radio; a later combo can also take a radio away from an
            // earlier assignment.
            assignRadio(RadioIDEnum.COM1, frm.com1Combo, localRadios);
            assignRadio(RadioIDEnum.COM2, frm.com2Combo, localRadios);
            assignRadio(RadioIDEnum.NAV1, frm.nav1Combo, localRadios);
            assignRadio(RadioIDEnum.NAV2, frm.nav2Combo, localRadios);
            assignRadio(RadioIDEnum.ADF1, frm.adf1Combo, localRadios);
            assignRadio(RadioIDEnum.ADF2, frm.adf2Combo, localRadios);
            // The first swap combo marks its radio as captain (true) and the second marks its
            // radio false; captain values already set on other radios are not cleared.
            assignMcom(frm.firstSwapCombo, localRadios, true);    // update COM1 mcom
            assignMcom(frm.secondSwapCombo, localRadios, false);    // update COM2 mcom
            AssistantResolver.propStoreMap[0] = frm.option1CheckBox.Checked;
            AssistantResolver.propStoreMap[1] = frm.option2CheckBox.Checked;
            AssistantResolver.propStoreMap[2] = frm.option3CheckBox.Checked;
            AssistantResolver.propStoreMap[3] = frm.option4CheckBox.Checked;
            AssistantResolver.propStoreMap[4] = frm.option5CheckBox.Checked;
            AssistantResolver.propStoreMap[5] = frm.option6CheckBox.Checked;
            AssistantResolver.propStoreMap[6] = frm.option7CheckBox.Checked;
            AssistantResolver.propStoreMap[7] = frm.option8CheckBox.Checked;
            AssistantResolver.propStoreMap[8] = frm.option9CheckBox.Checked;
            AssistantResolver.propStoreMap[9] = frm.option10CheckBox.Checked;
            AssistantResolver.propStoreMap[10] = frm.option11CheckBox.Checked;



            // Each radio's stored element is rebuilt from scratch. Generic radios carry their
            // assigned id, RMP radios carry their captain flag, and any radio lacking that value
            // gets no child, because XElement ignores null content.
            foreach (FDS.IRadio r in localRadios)
            {
                XElement mcom = null;
                if (r.radioType == FDS.RadioTypeEnum.Generic)
                {
                    if (r.radio.HasValue)
                    {
                        mcom = new XElement(NetworkConverter.AttachTemplate(47917), r.radio.Value);
                    }
                }
                else if (r.radioType == FDS.RadioTypeEnum.RMP)
                {
                    if (r.mcomCaptain.HasValue)
                    {
                        mcom = new XElement(NetworkConverter.AttachTemplate(47928), r.mcomCaptain.Value);
                    }
                }
                XName name = NetworkConverter.AttachTemplate(47904);
                object[] args = new object[2];
                args[0] = new XAttribute(NetworkConverter.AttachTemplate(17463), r.serial);
                args[1] = mcom;
                nodeAvailable[r.serial] = new XElement(name, args);    // update radio config
            }

            // createConfig reads the static state that was just updated, and First() forces the
            // iterator to run.
            AlteLin.HardwareHostService.updateConfig(AssistantResolver.parentNames, this.createConfig().First());   // notify remote service to update radios with latest data
        }

        private void assignMcom(System.Windows.Forms.ComboBox mcom, List<FDS.IRadio> radios, bool captain)
        {
            // Index 0 leaves the radios unchanged.
            if (mcom.SelectedIndex == 0)
                return;

            string selectedItem = mcom.SelectedItem.ToString();
            char[] chArray = new char[1];
            chArray[0] = ' ';
            // The second space-separated word of the item is taken as a 1-based radio number; an
            // item whose second word is "2" gives index 1. A non-numeric word makes int.Parse
            // throw.
            int num = int.Parse(selectedItem.Split(chArray)[1]) - 1;

            // A number past the end of the list is ignored rather than applied.
            if (radios.Count > num)
            {
                radios[num].mcomCaptain = new bool?(captain);
            }
        }


        /// <summary>
        /// Assign a radio to the entry of the list whose number is given by the selected item in a combobox.
        /// </summary>
        /// <param name="radioSel">The radio to set</param>
        /// <param name="combo">The combo box to use</param>
        /// <param name="radios">The radio list to search in.</param>
        private void assignRadio(BeldaLor.RadioIDEnum radioSel, System.Windows.Forms.ComboBox combo, List<FDS.IRadio> radios)
        {
            if (combo.SelectedIndex == 0)
                return;

            string selectedItem = combo.SelectedItem.ToString();
            char[] chArray = new char[1];
            chArray[0] = ' ';
            int num = int.Parse(selectedItem.Split(chArray)[1]) - 1;

            if (radios.Count > num)
            {
                // Removing the id from every radio before assigning it keeps a single holder per
                // id, including when the same radio is picked again.
                radios.ForEach(r => { if (r.radio == radioSel) r.radio = null; });
                radios[num].radio = new BeldaLor.RadioIDEnum?(radioSel);
            }
        }

        static internal XElement SavePackage(string serial)
        {
            // Returns null for a serial that no load or dialog has stored, so callers must handle
            // a missing radio.
            if (!nodeAvailable.ContainsKey(serial))
                return null;

            return nodeAvailable[serial];
        }


    }
}
