/*
 * Keeps the settings for a network connection driver and moves them between XML, dialogs and
 * running device entries. Two per-instance strings, filterID and lastPropStore, are edited in two
 * text boxes, saved as XML attributes and passed to StubLoader when an implementor is created.
 * Most other settings are static fields shared by every instance: loadConfig fills them from XML,
 * createConfig writes them back, and doAdvanced edits them in a CommandSerializer dialog,
 * restoring a snapshot if the dialog is cancelled. getPortOptions builds port lists from the live
 * entries in StubLoader.ActionContext.EditPane and falls back to the base class. Print turns a
 * GlobalEntityEnum into a number through parentQuery, lastGenerator and namePosition.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CyvoTor;
using System.Linq;
using System.Xml.Linq;
using ObdeTro;

namespace ZenreVio
{
    /// <summary>
    /// Derives from BasicConfigurator and overrides its members. The static fields below are shared
    /// by all instances, so loading or editing one instance changes what every instance saves.
    /// </summary>
    sealed class ResourceSettings : BasicConfigurator
    {
        /// <summary>
        /// Same text as the xmlName property returns.
        /// </summary>
        public const string parentNames = "ioc_connect";
        /// <summary>
        /// Saved as filter_id and edited through syncObject. createImplementor and createConfig
        /// need both this and lastPropStore to be non-null; lastPropStore is saved as stub_setting
        /// and edited through parentMessage.
        /// </summary>
        public string filterID;
        public string lastPropStore;
        /// <summary>
        /// Each integer holds a number parsed from one dialog combo box in doAdvanced and is saved
        /// under its own attribute in createConfig. All start at 0 until loadConfig or the dialog
        /// sets them.
        /// </summary>
        public static int uri = 0, logDisposed = 0, nextValues = 0, outputMap = 0, logID = 0, queryEnabled = 0, currentId = 0, containerHandle = 0, colorLength = 0, outputHandle = 0, firstLine = 0, queryHandle = 0, syncObjectMap = 0, nameAvailable = 0;
        /// <summary>
        /// Each flag comes from one dialog checkbox and is saved as an XML attribute; all start
        /// false.
        /// </summary>
        public static bool variableCount = false, previousCancel = false, rootNode = false,  cancelHandle = false, fontMap = false;

        /// <summary>
        /// Brightness value, default 100, saved as active_message. The dialog callback in
        /// doAdvanced sends it to every EditPane entry through setBrightness.
        /// </summary>
        public static int activeMessage = 100;

        /// <summary>
        /// Print compares the position of a code in this array, not the code itself. For example
        /// "21" is at index 0 and "44" is at index 8.
        /// </summary>
        public static string[] lastGenerator = new string[] { "21", "23",
            "24", "31", "33", "34", "41", "43", "44" };

        /// <summary>
        /// Two rows of seven [key, value] pairs: row 0 is saved as seg_map and row 1 as dp_map.
        /// loadConfig only overwrites the second element of a pair, and only when its first element
        /// matches, so the first column works as a fixed key. Print searches the second column.
        /// </summary>
        public static int[][][] namePosition = new int[][][] {
            new int[][] {new int[] { 27, 0 }, new int[] { 28, 1 }, new int[] { 29, 2 },
                new int[] { 30, 3 }, new int[] { 31, 4 }, new int[] { 32, 5 }, new int[] { 33, 6 } },
            new int[][] {new int[] { 27, 0 }, new int[] { 28, 1 }, new int[] { 29, 2 },
                new int[] { 30, 3 }, new int[] { 31, 4 }, new int[] { 32, 5 }, new int[] { 33, 6 } }
        };

        /// <summary>
        /// The HALF and FULL variant of each window map to the same code, so Print gives the same
        /// result for both.
        /// </summary>
        public static Dictionary<GlobalEntityEnum, string> parentQuery = new Dictionary<GlobalEntityEnum, string>() {
            { GlobalEntityEnum.GLOBAL_WINDOW_ADI_CPT_HALF, "21" },
            { GlobalEntityEnum.GLOBAL_WINDOW_NAV_CPT_HALF, "23" },
            { GlobalEntityEnum.GLOBAL_WINDOW_ASP_CPT_HALF, "24" },
            { GlobalEntityEnum.GLOBAL_WINDOW_ADI_FO_HALF, "31" },
            { GlobalEntityEnum.GLOBAL_WINDOW_NAV_FO_HALF, "33" },
            { GlobalEntityEnum.GLOBAL_WINDOW_ASP_FO_HALF, "34" },
            { GlobalEntityEnum.GLOBAL_WINDOW_ADI_OBS_HALF, "41" },
            { GlobalEntityEnum.GLOBAL_WINDOW_NAV_OBS_HALF, "43" },
            { GlobalEntityEnum.GLOBAL_WINDOW_ASP_OBS_HALF, "44" },
            { GlobalEntityEnum.GLOBAL_WINDOW_ADI_CPT_FULL, "21" },
            { GlobalEntityEnum.GLOBAL_WINDOW_NAV_CPT_FULL, "23" },
            { GlobalEntityEnum.GLOBAL_WINDOW_ASP_CPT_FULL, "24" },
            { GlobalEntityEnum.GLOBAL_WINDOW_ADI_FO_FULL, "31" },
            { GlobalEntityEnum.GLOBAL_WINDOW_NAV_FO_FULL, "33" },
            { GlobalEntityEnum.GLOBAL_WINDOW_ASP_FO_FULL, "34" },
            { GlobalEntityEnum.GLOBAL_WINDOW_ADI_OBS_FULL, "41" },
            { GlobalEntityEnum.GLOBAL_WINDOW_NAV_OBS_FULL, "43" },
            { GlobalEntityEnum.GLOBAL_WINDOW_ASP_OBS_FULL, "44" }
        };

        /// <summary>
        /// One text box per instance field: syncObject edits filterID and parentMessage edits
        /// lastPropStore. getControls returns both of them.
        /// </summary>
        public TextBox syncObject = new TextBox();
        public TextBox parentMessage = new TextBox();

        public ResourceSettings()
        {
            syncObject.Width = 100;
            parentMessage.Width = 38;
        }

        public override string Family { get { return "PC Interfaces"; } }
        /// <summary>
        /// Visibility follows the driver license check on Hal.
        /// </summary>
        public override bool visible { get { return Hal.isDriverLicensed(LicensedDrivers.ProsimResources); } }
        public override string xmlName { get { return "ioc_connect"; } }
        public override string configDescription { get { return "IOCards will provide local connection for other strapped Windows(tm) clients via network"; } }
        public override bool hasAdvanced { get { return true; } }

        /// <summary>
        /// Edits the static settings in a modal dialog, applying brightness live and rolling back
        /// every field if the dialog does not end with OK.
        /// </summary>
        public override void doAdvanced()
        {
            // The bool and int arrays are positional, so their order here must match what
            // CommandSerializer expects. The int order is not the order of the field declarations.
            // namePosition is passed by reference, not as a copy.
            CommandSerializer sender = new CommandSerializer(new bool[] { variableCount, previousCancel, rootNode, fontMap, cancelHandle }, new int[] {uri, logDisposed, nextValues,
                            outputMap, logID, currentId, syncObjectMap, containerHandle, colorLength, nameAvailable, outputHandle, queryHandle, firstLine, queryEnabled }, namePosition, activeMessage,
                            new CommandSerializer.StubSettings(delegate(int parentVersion)
                            {
                                // The callback stores the new brightness and pushes it right away
                                // to every live entry while the dialog is still open. That is why
                                // activeMessage is part of the snapshot below.
                                activeMessage = parentVersion;
                                foreach (StubLoader.ActionContext p in StubLoader.ActionContext.EditPane.Values)
                                {
                                    p.setBrightness(activeMessage);
                                }
                            }));
            /* keep a copy for abort */
            bool prev_variableCount = variableCount, prev_previousCancel = previousCancel, prev_rootNode = rootNode, prev_cancelHandle = cancelHandle, prev_fontMap = fontMap;
            // These copies are taken before ShowDialog so that a cancel can put back every field
            // the dialog might have changed.
            int prev_activeMessage = activeMessage, prev_uri = uri, prev_logDisposed = logDisposed, prev_nextValues = nextValues,
                        prev_outputMap = outputMap, prev_logID = logID, prev_queryEnabled = queryEnabled, prev_firstLine = firstLine, prev_queryHandle = queryHandle, prev_currentId = currentId,
                            prev_containerHandle = containerHandle, prev_colorLength = colorLength, prev_syncObjectMap = syncObjectMap, prev_outputHandle = outputHandle, prev_nameAvailable = nameAvailable;
            // Copies each inner pair with Clone, because the dialog holds references to the
            // original pair arrays. The copy stays independent of any change made to them in
            // place.
            int[][][] prev_namePosition = namePosition.Select(t => t.Select(p => (int[])p.Clone()).ToArray()).ToArray();
            // Cancel or any other result besides OK restores every snapshot value and returns
            // without touching the EditPane entries.
            if (sender.ShowDialog() != DialogResult.OK)
            { /* reset */
                variableCount = prev_variableCount;
                previousCancel = prev_previousCancel;
                rootNode = prev_rootNode;
                cancelHandle = prev_cancelHandle;
                fontMap = prev_fontMap;
                uri = prev_uri;
                logDisposed = prev_logDisposed;
                nextValues = prev_nextValues;
                outputMap = prev_outputMap;
                logID = prev_logID;
                queryEnabled = prev_queryEnabled;
                containerHandle = prev_containerHandle;
                colorLength = prev_colorLength;
                syncObjectMap = prev_syncObjectMap;
                outputHandle = prev_outputHandle;
                nameAvailable = prev_nameAvailable;
                currentId = prev_currentId;
                firstLine = prev_firstLine;
                queryHandle = prev_queryHandle;
                activeMessage = prev_activeMessage;

                // Assigns a new outer array whose pairs are the copies made before the dialog
                // opened.
                namePosition = (int[][][])prev_namePosition.Clone();
                return;
            }

            /* get values to cache */
            variableCount = sender.emptyScript.Checked;
            // On OK the checkbox states become the new flags.
            previousCancel = sender.chkASPIDC.Checked;
            fontMap = sender.chkMIPEnabled.Checked;
            rootNode = sender.chkOverheadFWDEnabled.Checked;
            cancelHandle = sender.chkOverheadAFTEnabled.Checked;

            // int.Parse throws FormatException if a combo box holds text that is not an integer,
            // such as an empty string. The field assignments before the failing one are then
            // already applied.
            uri = int.Parse(sender.cboEFISCpt.Text);
            logDisposed = int.Parse(sender.cboCOMCpt.Text);
            nextValues = int.Parse(sender.cboNAVCpt.Text);
            outputMap = int.Parse(sender.cboADFCpt.Text);
            logID = int.Parse(sender.cboASPCpt.Text);
            queryEnabled = int.Parse(sender.cboCDUCpt.Text);
            queryHandle = int.Parse(sender.cboMIPBoard.Text);
            firstLine = int.Parse(sender.cboMIPServo.Text);

            syncObjectMap = int.Parse(sender.cboOverheadFWDBoard.Text);
            containerHandle = int.Parse(sender.cboOverheadFWDServo1.Text);
            colorLength = int.Parse(sender.cboOverheadFWDServo2.Text);
            nameAvailable = int.Parse(sender.cboOverheadAFTBoard.Text);
            outputHandle = int.Parse(sender.cboOverheadAFTServo.Text);
            currentId = int.Parse(sender.cboPedestalServo.Text);

            // Takes the final slider value, even if the callback already set the same number.
            activeMessage = sender.brightness.Value;

            // Runs only after every static field holds its new value. RemoveTreeNode is called on
            // each entry while the dictionary is locked.
            lock (StubLoader.ActionContext.EditPane)
            {
                foreach (StubLoader.ActionContext f in StubLoader.ActionContext.EditPane.Values)
                {
                    f.RemoveTreeNode();
                }
            }
        }

        /// <summary>
        /// Returns a StubLoader only when both strings are set, either by loadConfig with both
        /// attributes present or by updateFromControls. Otherwise it returns null. The instance
        /// number is not used.
        /// </summary>
        public override IHardwareImplementor createImplementor(int instance)
        {
            if ((filterID != null) && (lastPropStore != null))
                return new StubLoader(filterID, lastPropStore);
            else
                return null;
        }

        public override IEnumerable<PortOption> getPortOptions(HardwareEntry entry, bool isInput, IOElementType type)
        {
            // The work is done in the ChangeStore iterator, so none of its lookups run until the
            // caller enumerates the result.
            return ChangeStore(entry, isInput, type);
        }

        /// <summary>
        /// Special options are produced only when EditPane has an entry keyed by the parsed
        /// serialID and that entry's namesInitialized is false. int.Parse throws on a non-numeric
        /// serialID, and because this is an iterator, the exception appears on the first MoveNext,
        /// not at the call. A branch that matches ends with yield break, so the base options are
        /// left out.
        /// </summary>
        IEnumerable<PortOption> ChangeStore(HardwareEntry parentVersion, bool propStoreLength, IOElementType keywordsMap)
        {
            if (StubLoader.ActionContext.EditPane.ContainsKey(int.Parse(parentVersion.serialID)) && !StubLoader.ActionContext.EditPane[int.Parse(parentVersion.serialID)].namesInitialized)
            {
                StubLoader.ActionContext.deviceTypeEnum dataAvailable;
                dataAvailable = StubLoader.ActionContext.EditPane[int.Parse(parentVersion.serialID)].propStoreMap;
                int activePath;
                activePath = StubLoader.ActionContext.EditPane[int.Parse(parentVersion.serialID)].namesHandle.initialDigitalOutput;

                if (keywordsMap == CyvoTor.IOElementType.ANALOG)
                {
                    // One option per encoder, named from 1 and valued from 0. For example,
                    // encoders = 3 gives "Pot #1".."Pot #3" with values 0, 1 and 2.
                    for (int onIndex = 0; onIndex < parentVersion.encoders; onIndex++)
                    {
                        yield return new PortOption("Pot #" + (onIndex + 1), onIndex, onIndex);
                    }
                    yield break;
                }
                else if (keywordsMap == CyvoTor.IOElementType.ANALOG)
                {
                    for (int onIndex = 0; onIndex < parentVersion.inputs; onIndex++)
                    {
                        yield return new PortOption("Analog " + onIndex, onIndex, onIndex);
                    }
                    yield break;
                }
                else if (keywordsMap == CyvoTor.IOElementType.GAUGE)
                {
                    // The loop uses <=, so analog = 2 yields Analog 0, 1 and 2, which is three
                    // options.
                    for (int onIndex = 0; onIndex <= parentVersion.analog; onIndex++)
                    {
                        yield return new PortOption("Analog " + onIndex, onIndex, onIndex);
                    }
                    yield break;
                }
                else if (keywordsMap == CyvoTor.IOElementType.NUMERICAL)
                {
                    // The count comes from the live entry's namesHandle.digits. Names start at 1
                    // and both numbers start at 0: digits = 4 gives "Segment #1".."Segment #4"
                    // with values 0..3.
                    for (int onIndex = 1; onIndex <= StubLoader.ActionContext.EditPane[int.Parse(parentVersion.serialID)].namesHandle.digits; onIndex++)
                    {
                        yield return new PortOption("Segment #" + onIndex, onIndex - 1, onIndex - 1);
                    }
                    yield break;
                }
                else if (keywordsMap == CyvoTor.IOElementType.NUMERICAL)
                {
                    for (int onIndex = 1; onIndex <= parentVersion.outputs; onIndex++)
                    {
                        yield return new PortOption("Additional LED #" + (onIndex + activePath), onIndex + activePath, onIndex - 1);
                    }
                    yield break;
                }
                else if ((keywordsMap == CyvoTor.IOElementType.Bcd7Segment) && (parentVersion.gauge))
                {
                    switch (dataAvailable)
                    {
                        case StubLoader.ActionContext.deviceTypeEnum.USBStepper:
                            for (int onIndex = 1; onIndex <= 4; onIndex++)
                            {
                                yield return new PortOption("Stepper #" + onIndex, onIndex, onIndex - 1);
                            }
                            break;
                        case StubLoader.ActionContext.deviceTypeEnum.USBServos:
                            for (int onIndex = 1; onIndex <= 6; onIndex++)
                            {
                                yield return new PortOption("Servo #" + onIndex, onIndex, onIndex - 1);
                            }
                            break;
                    }
                    // Any other device type yields no options at all here, and the base options
                    // are skipped too.
                    yield break;
                }
            }

            // Reached when the entry is missing, already initialized, or matches no branch,
            // including Bcd7Segment without gauge.
            foreach (PortOption option in base.getPortOptions(parentVersion, propStoreLength, keywordsMap))
            {
                yield return option;
            }
        }

        /// <summary>
        /// Reads the instance strings first and then the shared static settings. A missing element
        /// or attribute leaves the current value unchanged.
        /// </summary>
        public override void loadConfig(XElement element)
        {
            // Both attributes must be present before either string is replaced, so a half-filled
            // element keeps both previous values.
            if ((element != null) &&
                    (element.Attribute(XName.Get("stub_setting")) != null) &&
                        (element.Attribute(XName.Get("filter_id")) != null))
            {
                filterID = element.Attribute(XName.Get("filter_id")).Value;
                lastPropStore = element.Attribute(XName.Get("stub_setting")).Value;
            }

            // The text boxes are refreshed even when element is null and show an empty string for
            // a null field.
            syncObject.Text = filterID ?? "";
            parentMessage.Text = lastPropStore ?? "";

            if (element == null)
                return;

            XElement settingElement = element.Element(XName.Get("setup"));
            if (settingElement != null)
            {
                XAttribute attr = settingElement.Attribute(XName.Get("emptyScript"));
                // TryParse writes straight into the static field. A present but malformed
                // attribute sets it to the default value (false or 0) instead of leaving it
                // unchanged.
                if (attr != null) bool.TryParse(attr.Value, out variableCount);
                attr = settingElement.Attribute(XName.Get("active_message"));
                if (attr != null) int.TryParse(attr.Value, out activeMessage);
            }

            settingElement = element.Element(XName.Get("ioc_mapping"));
            if (settingElement != null)
            {
                XAttribute attr = settingElement.Attribute(XName.Get("chkASPIDC"));
                if (attr != null) bool.TryParse(attr.Value, out previousCancel);
                attr = settingElement.Attribute(XName.Get("cbo_EFISCpt"));
                if (attr != null) int.TryParse(attr.Value, out uri);
                attr = settingElement.Attribute(XName.Get("cbo_COMCpt"));
                if (attr != null) int.TryParse(attr.Value, out logDisposed);
                attr = settingElement.Attribute(XName.Get("cbo_NAVCpt"));
                if (attr != null) int.TryParse(attr.Value, out nextValues);
                attr = settingElement.Attribute(XName.Get("cbo_ADFCpt"));
                if (attr != null) int.TryParse(attr.Value, out outputMap);
                attr = settingElement.Attribute(XName.Get("cbo_ASPCpt"));
                if (attr != null) int.TryParse(attr.Value, out logID);
                attr = settingElement.Attribute(XName.Get("cbo_CDUCpt"));
                if (attr != null) int.TryParse(attr.Value, out queryEnabled);

                XElement mipElement = settingElement.Element(XName.Get("mip"));
                if (mipElement != null)
                {
                    attr = mipElement.Attribute(XName.Get("seg_map"));
                    if (attr != null)
                    {
                        // Expects the flat list createConfig writes, such as "27,0,28,1,...,33,6".
                        // If the count is not exactly 14 (seven pairs times two), the whole
                        // attribute is ignored. A pair is applied only when its key equals the
                        // stored key for that position.
                        string[] parts = attr.Value.Split(",".ToCharArray());
                        if (parts.Length == namePosition[0].Length * 2)
                        {
                            for (int i = 0; i < (parts.Length / 2); i++)
                            {
                                int digit;
                                if ((int.TryParse(parts[i * 2].ToString(), out digit)) && (namePosition[0][i][0] == digit))
                                {
                                    // If this TryParse fails, the stored value becomes 0.
                                    int.TryParse(parts[i * 2 + 1], out namePosition[0][i][1]);
                                }
                            }
                        }
                    }
                    // Same rules as seg_map, applied to row 1 of namePosition.
                    attr = mipElement.Attribute(XName.Get("dp_map"));
                    if (attr != null)
                    {
                        string[] parts = attr.Value.Split(",".ToCharArray());
                        if (parts.Length == namePosition[1].Length * 2)
                        {
                            for (int i = 0; i < (parts.Length / 2); i++)
                            {
                                int digit;
                                if ((int.TryParse(parts[i * 2].ToString(), out digit)) && (namePosition[1][i][0] == digit))
                                {
                                    int.TryParse(parts[i * 2 + 1], out namePosition[1][i][1]);
                                }
                            }
                        }
                    }
                }
            }

            settingElement = element.Element(XName.Get("ped_mapping"));
            if (settingElement != null)
            {
                XAttribute attr = settingElement.Attribute(XName.Get("cboPedestalServo"));
                if (attr != null) int.TryParse(attr.Value, out currentId);
            }

            settingElement = element.Element(XName.Get("over_fwd"));
            if (settingElement != null)
            {
                XAttribute attr = settingElement.Attribute(XName.Get("chkEnabled"));
                if (attr != null) bool.TryParse(attr.Value, out rootNode);
                attr = settingElement.Attribute(XName.Get("cboBoard"));
                if (attr != null) int.TryParse(attr.Value, out syncObjectMap);
                attr = settingElement.Attribute(XName.Get("cboServo1"));
                if (attr != null) int.TryParse(attr.Value, out containerHandle);
                attr = settingElement.Attribute(XName.Get("cboServo2"));
                if (attr != null) int.TryParse(attr.Value, out colorLength);
            }

            // The attribute names in this and the next element match what createConfig writes,
            // including cboPedestalServo being reused for these values.
            settingElement = element.Element(XName.Get("over_aft"));
            if (settingElement != null)
            {
                XAttribute attr = settingElement.Attribute(XName.Get("chkEnabled"));
                if (attr != null) bool.TryParse(attr.Value, out cancelHandle);
                attr = settingElement.Attribute(XName.Get("cboBoard"));
                if (attr != null) int.TryParse(attr.Value, out nameAvailable);
                attr = settingElement.Attribute(XName.Get("cboPedestalServo"));
                if (attr != null) int.TryParse(attr.Value, out outputHandle);
            }

            settingElement = element.Element(XName.Get("ecam"));
            if (settingElement != null)
            {
                XAttribute attr = settingElement.Attribute(XName.Get("chkEnabled"));
                if (attr != null) bool.TryParse(attr.Value, out fontMap);
                attr = settingElement.Attribute(XName.Get("cboBoard"));
                if (attr != null) int.TryParse(attr.Value, out queryHandle);
                attr = settingElement.Attribute(XName.Get("cboPedestalServo"));
                if (attr != null) int.TryParse(attr.Value, out firstLine);
            }

        }

        /// <summary>
        /// Always yields exactly one element named xmlName. If either instance string is null, the
        /// element has no attributes or children, so loading it later changes nothing.
        /// </summary>
        public override IEnumerable<XElement> createConfig()
        {
            XElement element = new XElement(XName.Get(xmlName));

            if ((this.filterID != null) && (this.lastPropStore != null))
            {
                element.Add(new XAttribute(XName.Get("filter_id"), this.filterID));
                element.Add(new XAttribute(XName.Get("stub_setting"), this.lastPropStore));
                XElement settingElement;

                settingElement = new XElement(XName.Get("setup"));
                // The bool values are written as "true" or "false", which bool.TryParse in
                // loadConfig accepts.
                settingElement.Add(new XAttribute(XName.Get("emptyScript"), variableCount));
                settingElement.Add(new XAttribute(XName.Get("active_message"), activeMessage));
                element.Add(settingElement);
                settingElement = new XElement(XName.Get("ioc_mapping"));
                settingElement.Add(new XAttribute(XName.Get("chkASPIDC"), previousCancel));
                settingElement.Add(new XAttribute(XName.Get("cbo_EFISCpt"), uri));
                settingElement.Add(new XAttribute(XName.Get("cbo_COMCpt"), logDisposed));
                settingElement.Add(new XAttribute(XName.Get("cbo_NAVCpt"), nextValues));
                settingElement.Add(new XAttribute(XName.Get("cbo_ADFCpt"), outputMap));
                settingElement.Add(new XAttribute(XName.Get("cbo_ASPCpt"), logID));
                settingElement.Add(new XAttribute(XName.Get("cbo_CDUCpt"), queryEnabled));
                element.Add(settingElement);

                // settingElement still refers to ioc_mapping here, which is already attached to
                // element. So mip is nested under ioc_mapping, where loadConfig looks for it.
                XElement mipElement = new XElement(XName.Get("mip"));
                string[] parts = new string[namePosition[0].Length];
                for (int i = 0; i < namePosition[0].Length; i++)
                {
                    // Joining one pair gives "27,0", and joining all seven gives the flat 14-value
                    // list that loadConfig checks.
                    parts[i] = string.Join(",", namePosition[0][i]);
                }
                mipElement.Add(new XAttribute(XName.Get("seg_map"), string.Join(",", parts)));
                string[] parts2 = new string[namePosition[1].Length];
                for (int i = 0; i < namePosition[1].Length; i++)
                {
                    parts2[i] = string.Join(",", namePosition[1][i]);
                }
                mipElement.Add(new XAttribute(XName.Get("dp_map"), string.Join(",", parts2)));
                settingElement.Add(mipElement);

                settingElement = new XElement(XName.Get("ped_mapping"));
                settingElement.Add(new XAttribute(XName.Get("cboPedestalServo"), currentId));
                element.Add(settingElement);

                settingElement = new XElement(XName.Get("over_fwd"));
                settingElement.Add(new XAttribute(XName.Get("chkEnabled"), rootNode));
                settingElement.Add(new XAttribute(XName.Get("cboBoard"), syncObjectMap));
                settingElement.Add(new XAttribute(XName.Get("cboServo1"), containerHandle));
                settingElement.Add(new XAttribute(XName.Get("cboServo2"), colorLength));
                element.Add(settingElement);

                settingElement = new XElement(XName.Get("over_aft"));
                settingElement.Add(new XAttribute(XName.Get("chkEnabled"), cancelHandle));
                settingElement.Add(new XAttribute(XName.Get("cboBoard"), nameAvailable));
                settingElement.Add(new XAttribute(XName.Get("cboPedestalServo"), outputHandle));
                element.Add(settingElement);

                settingElement = new XElement(XName.Get("ecam"));
                settingElement.Add(new XAttribute(XName.Get("chkEnabled"), fontMap));
                settingElement.Add(new XAttribute(XName.Get("cboBoard"), queryHandle));
                settingElement.Add(new XAttribute(XName.Get("cboPedestalServo"), firstLine));
                element.Add(settingElement);
            }
            yield return element;
        }

        /// <summary>
        /// Copies the text boxes into the instance strings and returns true when either value
        /// changed.
        /// </summary>
        public override bool updateFromControls()
        {
            bool needsRestart = false;
            string prevFilterID = filterID, prevPropStore = lastPropStore;

            filterID = this.syncObject.Text;
            lastPropStore = parentMessage.Text;


            // Empty text is replaced by StubLoader.groupLength, so neither string stays empty
            // after this call.
            if (lastPropStore.Length == 0) lastPropStore = StubLoader.groupLength;
            if (filterID.Length == 0) filterID = StubLoader.groupLength;

            // On the first call the previous values are null, so Equals returns false and a
            // restart is reported.
            if ((!filterID.Equals(prevFilterID)) || (!lastPropStore.Equals(prevPropStore)))
            {
                needsRestart = true;
            }
            return needsRestart;
        }

        public override Control[] getControls(int instance)
        {
            // Returns the same two text boxes for every instance number.
            return new Control[] {
                    this.syncObject, this.parentMessage
            };
        }

        public override GateSelectorEnum needGateSelector(HardwareEntry entry)
        {
            // Always asks for a dropdown, whatever the entry.
            return GateSelectorEnum.DROPDOWN;
        }

        /// <summary>
        /// Looks up the enum's code, takes that code's index in lastGenerator, and returns the key
        /// of the first pair in row propStoreLength whose value equals that index. It returns -1
        /// when the enum is not in parentQuery or no pair matches. With the default table,
        /// NAV_FO_FULL gives "33", then index 4, then pair {31,4}, so the result is 31. Only 0 and
        /// 1 are valid rows; any other number throws IndexOutOfRangeException.
        /// </summary>
        public static int Print(GlobalEntityEnum parentVersion, int propStoreLength)
        {
            if (parentQuery.ContainsKey(parentVersion))
            {
                for (int onAddress = 0; onAddress < namePosition[propStoreLength].Length; onAddress++)
                {
                    if (namePosition[propStoreLength][onAddress][1] == Array.IndexOf(lastGenerator, parentQuery[parentVersion]))
                    {
                        return namePosition[propStoreLength][onAddress][0];
                    }
                }

            }
            return -1;
        }
    }
}
