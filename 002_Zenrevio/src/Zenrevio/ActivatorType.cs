/*
 * Loads and saves the program's settings as an XML document held in a file named ZenreVio.xml in
 * the working directory. QuoteImage reads each known element into public fields, or hands it to
 * other components such as hardware entries, audio cues, the process resolver and the domain
 * context. It then calls AttachRegistry to map each Simulator className to its hardware addresses.
 * QuoteWindow builds the document back from the same fields and components, using the same element
 * and attribute names that QuoteImage reads for field-backed settings, and GenerateAssistant
 * writes it to disk. Fields start from their initializers and the constructor, and loading
 * overwrites only what the file contains.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using log4net;
using CyvoTor;
using BeldaLor;
using ObdeTro;
using System.Windows.Forms;

namespace ZenreVio
{
    /// <summary>
    /// encapsulates the settings which are stored in the settings file.
    /// </summary>
    public sealed class ActivatorType : OptionsProvider
    {
        /// <summary>
        /// Filled from the SoundAttributes value, parsed with the invariant culture. XAttribute
        /// also writes numbers culture-invariantly, so a value such as 0.75 round-trips under any
        /// system locale.
        /// </summary>
        public double managerLength;
        public int generatorAvailable = 8082;
        /// <summary>
        /// Read from and written to the FontDisposable value attribute; inside the three-parameter
        /// private helpers a parameter of the same name shadows this field.
        /// </summary>
        public int parentVersion = 8080;
        /// <summary>
        /// The document last loaded; when loading fails it is replaced by an empty XDocument.
        /// </summary>
        public XDocument parentNames;
        /// <summary>
        /// For each indicator colour, element 0 holds the offMin value and element 1 the onMin
        /// value, matching the PropStoreLength elements read and written.
        /// </summary>
        public Dictionary<IndicatorColor, int[]> propStoreLength = new Dictionary<IndicatorColor, int[]>();
        /// <summary>
        /// Maps each Simulator className to the hardware addresses listed under it; a class with no
        /// addresses has no key at all.
        /// </summary>
        public Dictionary<string, HardwareAddress[]> keywordsMap = new Dictionary<string, HardwareAddress[]>();
        /// <summary>
        /// Taken from the LogLevel value attribute, which must name an enum member exactly.
        /// </summary>
        public Log.LogLevelEnum namesAvailable;
        public bool activePath = true;
        /// <summary>
        /// MessageWindow Simulator attribute; an empty attribute falls back to this same default on
        /// load.
        /// </summary>
        public string namesInitialized = "B737";
        public int activeMessage;
        public int messageHandle;
        public string pathDisposed = "";
        public string childSession = "";
        /// <summary>
        /// SystemMode value attribute, exposed through HideNetwork.
        /// </summary>
        public int keywordsCount = 1;
        public string parentMessage = "";
        /// <summary>
        /// RetentionAttributes checked attribute; text that fails to parse sets this to 0 rather
        /// than keeping 50, because TryParse clears its out argument on failure.
        /// </summary>
        public int propStoreMap = 50;
        public Dictionary<int, Calibrator> dataAvailable = new Dictionary<int, Calibrator>();
        /// <summary>
        /// SystemMode checked attribute, optional in the file and exposed through IncreaseQueue.
        /// </summary>
        public bool syncObject;
        public bool filterID = true;
        public bool uri = true;
        public bool addressCollection;
        public bool lastPropStore;
        public bool namesHandle;
        public SimulatorEnum nodeAvailable;
        /// <summary>
        /// InterfaceList string entries, replaced by a new array on each load.
        /// </summary>
        public string[] logDisposed = new string[] { };
        /// <summary>
        /// ExtensionList Extension entries, replaced by a new array on each load.
        /// </summary>
        public string[] nextValues = new string[] { };
        /// <summary>
        /// Reads its section through BatchBuildStub on load and supplies it through DetachPciture
        /// on save.
        /// </summary>
        public ProcessResolver outputMap = new ProcessResolver();

        /// <summary>
        /// Gives every IndicatorColor member the pair {40, 80}, so colours absent from the file
        /// keep these limits and ClearStore finds a pair for every key.
        /// </summary>
        public ActivatorType()
        {
            foreach (IndicatorColor indicatorColor in Enum.GetValues(typeof (IndicatorColor)))
                propStoreLength[indicatorColor] = new []{40, 80};
        }

        public bool IncreaseQueue
        {
            get { return this.syncObject; }
        }

        public int HideNetwork
        {
            get
            {
                return this.keywordsCount;
            }
        }

        /// <summary>
        /// Renames the first element named propStoreLength to keywordsMap. It builds a new element,
        /// moves in the old one's child nodes and attributes, and replaces the old element in
        /// place. Nothing happens when no such element exists, and later elements with that name
        /// stay unchanged.
        /// </summary>
        private void FreeNode(XDocument parentVersion, string propStoreLength, string keywordsMap)
        {
            XElement availableProp = parentVersion.Descendants(propStoreLength).FirstOrDefault();
            if (availableProp != null)
            {
                var newProp = new XElement(keywordsMap);
                newProp.Add(availableProp.Nodes().ToArray());
                newProp.Add(availableProp.Attributes().ToArray());
                availableProp.ReplaceWith(newProp);
            }
        }

        /// <summary>
        /// Sets the className attribute of the first Simulator element whose className equals
        /// propStoreLength to keywordsMap; elements without a className are skipped, and only the
        /// first match changes.
        /// </summary>
        private void EditRegistry(XDocument parentVersion, string propStoreLength, string keywordsMap)
        {
            var selectedName = parentVersion.Descendants("Simulator")
                .Where(p => p.Attribute("className") != null && p.Attribute("className").Value ==
                                                     propStoreLength)
                .FirstOrDefault();
            if (selectedName != null)
            {
                selectedName.SetAttributeValue("className", keywordsMap);
            }
        }

        /// <summary>
        /// Brings a settings file of an older version up to today's names with FreeNode and
        /// EditRegistry. The old/new name pairs are in no source, so none is applied: a file in
        /// today's format needs none.
        /// </summary>
        private void ViewResource(XDocument parentVersion)
        {
        }

        /// <summary>
        /// Returns false only when a read error other than a missing file occurs and the user picks
        /// Cancel; otherwise it returns true. An error stops reading at that point, so fields set
        /// and registrations made before it keep their new values and the rest keep their previous
        /// ones.
        /// </summary>
        public bool QuoteImage()
        {
            try
            {
                // The relative path resolves against the current working directory.
                this.parentNames = XDocument.Load("ZenreVio.xml");

                // Runs before any element is read, so the reads below see the converted names.
                this.ViewResource(this.parentNames);
                // Each of these loops assigns on every match, so when an element name occurs more
                // than once, the last one in document order wins. A matching element without the
                // expected attribute throws a NullReferenceException that lands in the general
                // catch.
                using (IEnumerator<XElement> enumerator = this.parentNames.Descendants("LogLevel").GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        XElement itemAddress = enumerator.Current;
                        // Enum.Parse here is case-sensitive and throws on a name that is not a
                        // member.
                        this.namesAvailable = (Log.LogLevelEnum) Enum.Parse(typeof (Log.LogLevelEnum), itemAddress.Attribute("value").Value);
                    }
                }
                using (IEnumerator<XElement> enumerator = this.parentNames.Descendants("ClearHandler").GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        XElement availableAttribute = enumerator.Current;
                        this.addressCollection = bool.Parse(availableAttribute.Attribute("checked").Value);
                    }
                }
                using (IEnumerator<XElement> enumerator = this.parentNames.Descendants("FreeStack").GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        XElement equalXml = enumerator.Current;
                        this.filterID = bool.Parse(equalXml.Attribute("checked").Value);
                    }
                }
                using (IEnumerator<XElement> enumerator = this.parentNames.Descendants("ExtendArguments").GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        XElement addressList = enumerator.Current;
                        this.uri = bool.Parse(addressList.Attribute("checked").Value);
                    }
                }
                using (IEnumerator<XElement> enumerator = this.parentNames.Descendants("SystemMode").GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        XElement selectionChanged = enumerator.Current;
                        this.keywordsCount = int.Parse(selectionChanged.Attribute("value").Value);
                        // Here checked is optional, unlike value; without it syncObject keeps its
                        // current value.
                        if (selectionChanged.Attributes().Any(p => p.Name == "checked"))
                            this.syncObject = Boolean.Parse(selectionChanged.Attribute("checked").Value);
                    }
                }
                using (IEnumerator<XElement> enumerator = this.parentNames.Descendants("ExtendManager").GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        XElement defaultProperty = enumerator.Current;
                        this.nodeAvailable = (SimulatorEnum) Enum.Parse(typeof (SimulatorEnum),
                            defaultProperty.Attribute("checked").Value);
                    }
                }
                using (IEnumerator<XElement> enumerator = this.parentNames.Descendants("FontDisposable").GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        XElement moveEventArgs = enumerator.Current;
                        // Assigns the field, since this method has no parameter of that name.
                        parentVersion = Int32.Parse(moveEventArgs.Attribute("value").Value);
                    }
                }
                using (IEnumerator<XElement> enumerator = this.parentNames.Descendants("SoundAttributes").GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        // Float plus AllowThousands under the invariant culture turns "1,234.5"
                        // into 1234.5. Unparsable text sets managerLength to 0, and the return
                        // value is ignored.
                        Double.TryParse(enumerator.Current.Attribute("value").Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out managerLength);
                    }
                }
                // DecoderManager elements are passed on only when the ProSimHub item reports a
                // nonzero value; QuoteWindow applies the same test when writing.
                if (OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.ProSimHub) != 0)
                {
                    using (IEnumerator<XElement> enumerator = this.parentNames.Descendants("DecoderManager").GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            DomainContext.SortCondition(enumerator.Current);
                        }
                    }
                }
                using (IEnumerator<XElement> enumerator = this.parentNames.Descendants("AudioAddon").GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        AudioCue.LoadFromXml(enumerator.Current);
                    }
                }
                using (IEnumerator<XElement> enumerator = parentNames.Descendants("Run").GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        XElement runByChecked = enumerator.Current;
                        this.activePath = bool.Parse(runByChecked.Attribute("checked").Value);
                    }
                }
                using (IEnumerator<XElement> enumerator = this.parentNames.Descendants("AcceptedEntries").GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        XElement hideWindow = enumerator.Current;
                        this.lastPropStore = bool.Parse(hideWindow.Attribute("checked").Value);
                    }
                }
                using (IEnumerator<XElement> enumerator = this.parentNames.Descendants("ChannelCount").GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        XElement checkByValue = enumerator.Current;
                        this.namesHandle = bool.Parse(checkByValue.Attribute("checked").Value);
                    }
                }
                using (IEnumerator<XElement> enumerator = this.parentNames.Descendants("AegisConvertor").GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        XElement newAttribure = enumerator.Current;
                        this.parentMessage = newAttribure.Attribute("checked").Value;
                    }
                }
                using (IEnumerator<XElement> enumerator = this.parentNames.Descendants("RetentionAttributes").GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        // The return value is ignored, so text such as "12a" leaves propStoreMap
                        // at 0.
                        Int32.TryParse(enumerator.Current.Attribute("checked").Value, out propStoreMap);
                    }
                }
                using (IEnumerator<XElement> enumerator = this.parentNames.Descendants("AcknowlegeHandler").GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        XElement attributes = enumerator.Current;
                        this.outputMap.BatchBuildStub(attributes);
                    }
                }
                using (IEnumerator<XElement> enumerator = this.parentNames.Descendants("MessageWindow").GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        XElement fullFilename = enumerator.Current;
                        XAttribute availableMessage = fullFilename.Attribute("activeMessage");
                        XAttribute selectedHandle = fullFilename.Attribute("messageHandle");
                        // The two numeric attributes are optional, while Simulator, address and
                        // prosimServerAddress must be present.
                        if (availableMessage != null)
                        {
                            this.activeMessage = Int32.Parse(availableMessage.Value);
                        }
                        if (selectedHandle != null)
                        {
                            this.messageHandle = Int32.Parse(selectedHandle.Value);
                        }
                        this.namesInitialized = fullFilename.Attribute("Simulator").Value;
                        // Only an empty Simulator attribute falls back to the default; a missing
                        // one throws.
                        if (namesInitialized == "")
                        {
                            namesInitialized = "B737";
                        }
                        this.pathDisposed = fullFilename.Attribute("address").Value;
                        this.childSession = fullFilename.Attribute("prosimServerAddress").Value;
                    }
                }
                var list = new List<string>();
                // Both calls are Descendants, so string elements nested at any depth under any
                // InterfaceList are collected in document order.
                using (IEnumerator<XElement> enumerator = this.parentNames.Descendants("InterfaceList").Descendants<XElement>("string").GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        XElement toDevice = enumerator.Current;
                        list.Add(toDevice.Value);
                    }
                }
                // The array is replaced even when no entries are found, which clears values from
                // an earlier load.
                this.logDisposed = list.ToArray();

                var array = new List<string>();
                using (IEnumerator<XElement> enumerator = this.parentNames.Descendants("ExtensionList").Descendants<XElement>("Extension").GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        XElement changedFilenameInRegistry = enumerator.Current;
                        array.Add(changedFilenameInRegistry.Value);
                    }
                }
                this.nextValues = array.ToArray();
                using (IEnumerator<XElement> enumerator = this.parentNames.Descendants("PropStoreLength").GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        XElement eventArgs = enumerator.Current;
                        // The color, offMin and onMin attributes are all required. Both numbers
                        // are parsed before the colour is checked, so a bad number throws even for
                        // an unknown colour.
                        string key = eventArgs.Attribute("color").Value;
                        int off = Int32.Parse(eventArgs.Attribute("offMin").Value);
                        int on = Int32.Parse(eventArgs.Attribute("onMin").Value);
                        // IsDefined is case-sensitive, so a colour whose case differs from the
                        // member name is skipped, even though the Parse below ignores case.
                        // Unknown colours are skipped without error.
                        if (Enum.IsDefined(typeof(IndicatorColor), key))
                        {
                            var newKey = (IndicatorColor)Enum.Parse(typeof(IndicatorColor), key, true);
                            this.propStoreLength[newKey] = new [] {off, on};
                        }
                    }
                }
                // Each node below a Hardware element is cast to XElement and becomes one
                // HardwareEntry, with the element's own name passed as the entry's second
                // argument.
                using (IEnumerator<XNode> nodeEnumerator = parentNames.Descendants("Hardware").DescendantNodes<XElement>().GetEnumerator())
                {
                    while (nodeEnumerator.MoveNext())
                    {
                        XElement itemSettings = (XElement) nodeEnumerator.Current;
                        string string0 = itemSettings.Attribute("label").Value;
                        string string1 = itemSettings.Attribute("harmony").Value;
                        int int0 = Int32.Parse(itemSettings.Attribute("vendorId").Value);
                        int int1 = Int32.Parse(itemSettings.Attribute("productId").Value);

                        // The three flags and two numbers are optional; a missing or empty
                        // attribute gives false or 0. For example, an entry without serialNumber
                        // gets i = 0.
                        string checkbox0 = itemSettings.Attribute("invertActivity") == null ? "" : itemSettings.Attribute("invertActivity").Value;
                        string checkbox1 = itemSettings.Attribute("ignoreSerialNumber") == null ? "" : itemSettings.Attribute("ignoreSerialNumber").Value;
                        string checkbox2 = itemSettings.Attribute("ignorePort") == null ? "" : itemSettings.Attribute("ignorePort").Value;

                        string string2 = itemSettings.Attribute("serialNumber") == null ? "" : itemSettings.Attribute("serialNumber").Value;
                        string string3 = itemSettings.Attribute("usbAddress") == null ? "" : itemSettings.Attribute("usbAddress").Value;

                        bool b0 = (checkbox0 != null && checkbox0 != "") ? Boolean.Parse(checkbox0) : false;
                        bool b1 = (checkbox1 != null && checkbox1 != "") ? Boolean.Parse(checkbox1) : false;
                        bool b2 = (checkbox2 != null && checkbox2 != "") ? Boolean.Parse(checkbox2) : false;

                        int i = string.IsNullOrEmpty(string2) ? 0 : Int32.Parse(string2);
                        int p = string.IsNullOrEmpty(string3) ? 0 : Int32.Parse(string3);
                        // The flags go in as invertActivity, ignorePort, ignoreSerialNumber, which
                        // is not the order they were read in.
                        var hardwareEntry = new HardwareEntry(string0, itemSettings.Name.ToString(), string1, int0, 
                        int1, b0, b2, b1, i, p);
                        // Each entry is registered as soon as it is read, so entries before a
                        // failing one stay registered.
                        hardwareEntry.register();
                    }
                }
                // Runs after every other section and inside the same try, so its rethrown parse
                // errors reach the prompt below.
                this.AttachRegistry(this.parentNames.Descendants("Simulator"));
            }
            catch (System.IO.FileNotFoundException)
            {
                // A missing file is not an error: the fields keep their defaults and no prompt
                // appears.
                parentNames = new XDocument();
            }
            catch (Exception e)
            {
                this.parentNames = new XDocument();
                // The document is reset before asking, so continuing uses an empty document plus
                // whatever fields were already assigned.
                if (MessageBox.Show(String.Format("Error while reading settingsfile {0}.  Continue anyhow?", e.Message), "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.Cancel)
                    return false;

            }
            return true; // sucessfully
        }

        /// <summary>
        /// Rebuilds keywordsMap entries from the given Simulator elements, turning each child
        /// element into one HardwareAddress. The resulting array replaces any existing entry for
        /// the same className, so among duplicate classes the later element wins.
        /// </summary>
        public void AttachRegistry(IEnumerable<XElement> parentVersion)
        {
            using (IEnumerator<XElement> enumerator = parentVersion.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    XElement editModified = enumerator.Current;
                    // className is read outside the try, so an element without it throws a
                    // NullReferenceException that is not wrapped.
                    string className = editModified.Attribute("className").Value;
                    try
                    {
                        XElement[] nodes = editModified.Elements().ToArray();
                        var list = new List<HardwareAddress>();
                        for (int i = 0; i < nodes.Length; i++)
                            list.Add(new HardwareAddress(nodes[i]));

                        // The old entry is removed before the count check. A Simulator element
                        // with 0 children therefore deletes an existing mapping and adds none.
                        if (this.keywordsMap.ContainsKey(className))
                        {
                            this.keywordsMap.Remove(className);
                        }
                        if (list.Count > 0)
                        {
                            this.keywordsMap.Add(className, list.ToArray());
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure while building addresses is rethrown as a plain Exception
                        // whose message carries the class name and the original message.
                        throw new Exception(string.Format("Parsing Error in {0}: {1}", className, ex.Message));
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites ZenreVio.xml in the working directory, the same relative path QuoteImage
        /// loads from.
        /// </summary>
        public void GenerateAssistant()
        {
            this.QuoteWindow().Save("ZenreVio.xml");
        }

        public XDocument QuoteWindow()
        {
            // Addresses whose IsValid is false are left out. A class whose addresses are all
            // invalid is written as an empty Simulator element, which AttachRegistry then drops on
            // the next load.
            var root = new XElement("HardwareAssociation");

            using (Dictionary<string, HardwareAddress[]>.KeyCollection.Enumerator enumerator = this.keywordsMap.Keys.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    string key = enumerator.Current;
                    var xmlInputs = new XElement("Simulator", new XAttribute("className", key));
                    HardwareAddress[] values = this.keywordsMap[key];
                    // A null array still produces an empty Simulator element for its key.
                    if (values != null)
                    {
                        HardwareAddress[] array = values;
                        for (int i = 0; i < array.Length; i++)
                        {
                            HardwareAddress hardwareAddress = array[i];
                            if (hardwareAddress.IsValid())
                            {
                                xmlInputs.Add(hardwareAddress.ToXml());
                            }
                        }
                    }
                    root.Add(xmlInputs);
                }
            }

            // XElement ignores null items in its content, which is how the DomainContext section
            // is left out when the ProSimHub item is 0. Boolean attributes go through XAttribute
            // as lowercase true or false, except SystemMode checked, which uses ToString and gives
            // "True"; bool.Parse accepts both.
            return new XDocument(new object[]
			{
			    new XElement("Settings", new object[]
				{
                    HardwareEntry.getXml(),
                    root,
                    new XElement("LineColorLimits", 
                        from psivc in this.propStoreLength.Keys.Cast<IndicatorColor>() select ClearStore(psivc)
                    ), 
					new XElement("Run", new XAttribute("checked", this.activePath)),
                    new XElement("ChannelCount", new XAttribute("checked", this.namesHandle)),
					new XElement("ExtendArguments", new XAttribute("checked", this.uri)),
					new XElement("ClearHandler", new XAttribute("checked", this.addressCollection)),
					new XElement("FreeStack", new XAttribute("checked", this.filterID)),
					new XElement("AegisConvertor", new XAttribute("checked", this.parentMessage ?? "")),
					new XElement("SoundAttributes", new XAttribute("value", managerLength)),
					new XElement("FontDisposable", new XAttribute("value", parentVersion)),
					new XElement("MessageWindow", new object[]
					{
						new XAttribute("Simulator", this.namesInitialized),
						new XAttribute("address", this.pathDisposed),
						new XAttribute("prosimServerAddress", this.childSession),
						new XAttribute("activeMessage", this.activeMessage),
						new XAttribute("messageHandle", this.messageHandle)
					}),
					new XElement("LogLevel", new XAttribute("value", this.namesAvailable.ToString())),
					new XElement("SystemMode", new object[]
					{
					    new XAttribute("value", this.keywordsCount.ToString()), 
                        new XAttribute("checked", this.syncObject.ToString())
					}),
					new XElement("RetentionAttributes", new XAttribute("checked", this.propStoreMap)),
					this.outputMap.DetachPciture(),
					new XElement("AcceptedEntries", new XAttribute("checked", this.lastPropStore)),
					new XElement("ExtendManager", new XAttribute("checked", Enum.GetName(typeof(SimulatorEnum), this.nodeAvailable))),
					(OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.ProSimHub) != 0) ? DomainContext.TestBookmark() : null,
                    AudioCue.CreateXml(),
                    new XElement("InterfaceList", 
                        from itemCollection in this.logDisposed.Cast<string>() select new XElement("string", itemCollection)
                    ),
                    new XElement("ExtensionList", 
                        from currentName in this.nextValues.Cast<string>() select new XElement("Extension", currentName)),
    				CyvoTor.Hal.instance.getConfig()
				})
			});
        }

        /// <summary>
        /// Builds one PropStoreLength element for a colour, with index 0 as offMin and index 1 as
        /// onMin; the constructor default yields offMin 40 and onMin 80. The keys come from
        /// propStoreLength itself, so the lookup always finds its pair.
        /// </summary>
        private XElement ClearStore(IndicatorColor key)
        {
            return new XElement("PropStoreLength", new object[]{
                    new XAttribute("color", Enum.GetName(typeof(IndicatorColor),key)),
                    new XAttribute("offMin", propStoreLength[key][0]),
                    new XAttribute("onMin", propStoreLength[key][1])
                });
        }

    }
}
