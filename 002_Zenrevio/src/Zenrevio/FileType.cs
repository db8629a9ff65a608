/*
 * Talks to a device over a serial line in text: SearchComponent buffers received characters into
 * lines, and ListAssistant turns each line into per-entity input state or a numeric reading.
 * getGlobalInput answers from that state, while setGlobalOutput, setGlobalGate and setGlobalGauge
 * turn changes into commands sent through ChangeAction, skipping repeats of the last value sent.
 * Once the number held in rootContainer reaches 400, mapped outputs become bits in per-key byte
 * buffers instead, and process flushes them through SelectDatabase. process also sends panel
 * readings, but only after clearToWrite is set, which PartitionStack does once its deadline
 * passes.
 */
using BeldaLor;
using CyvoTor;
using ObdeTro;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZenreVio
{
    sealed partial class FileType : RS232, IGlobalHardwareImplementor, IHardwareImplementor
    {
        /// <summary>
        /// Lock object for SearchComponent, so that reading, appending and splitting the receive
        /// buffer in messageHandle runs for one caller at a time.
        /// </summary>
        private object activeCaption = new object();
        /// <summary>
        /// Number parsed from a line with the first recognised prefix, and null until such a line
        /// arrives; HideDeployment and identification both read it.
        /// </summary>
        private int? rootContainer;
        /// <summary>
        /// Set when rootContainer is received and cleared by process, which then rebuilds the tree
        /// through identification outside the receive path.
        /// </summary>
        private bool syncObjectHeader;

        /// <summary>
        /// Maps an entity to the number BuildEmulator sends as on for any non-OFF state; an entity
        /// must be here for setGlobalOutput to send anything in the command path.
        /// </summary>
        private Dictionary<ObdeTro.GlobalEntityEnum, int> previousCancel = new Dictionary<ObdeTro.GlobalEntityEnum, int>();
        /// <summary>
        /// Optional second number for the same entity, which is switched on only when the state is
        /// BRIGHT.
        /// </summary>
        private Dictionary<ObdeTro.GlobalEntityEnum, int> messageSet = new Dictionary<ObdeTro.GlobalEntityEnum, int>();
        /// <summary>
        /// Last input value per entity: the index of the matched line in that entity's
        /// nameAvailable list.
        /// </summary>
        private Dictionary<ObdeTro.GlobalEntityEnum, int> fontMap = new Dictionary<ObdeTro.GlobalEntityEnum, int>();
        /// <summary>
        /// Arrival time of the last line registered for an entity that has no value list;
        /// getGlobalInput reads it as 1 for one second afterwards, then as 0.
        /// </summary>
        private Dictionary<ObdeTro.GlobalEntityEnum, DateTime> namePosition = new Dictionary<ObdeTro.GlobalEntityEnum, DateTime>();
        /// <summary>
        /// Maps exact incoming line text to the entities it affects and is filled by UncheckImage;
        /// a line found here never reaches the prefix branches.
        /// </summary>
        private Dictionary<string, List<ObdeTro.GlobalEntityEnum>> syncObjectMap = new Dictionary<string, List<ObdeTro.GlobalEntityEnum>>();
        /// <summary>
        /// Per entity, the ordered line texts whose position becomes the input value.
        /// </summary>
        private Dictionary<ObdeTro.GlobalEntityEnum, string[]> nameAvailable = new Dictionary<ObdeTro.GlobalEntityEnum, string[]>();
        /// <summary>
        /// Per gauge entity, element 0 is formatted into the command and element 1 must be a
        /// SimpleCalibrator that converts the gauge value.
        /// </summary>
        private Dictionary<ObdeTro.GlobalEntityEnum, object[]> addressLength = new Dictionary<ObdeTro.GlobalEntityEnum, object[]>();
        /// <summary>
        /// Last gauge command text sent per entity, used to drop repeats.
        /// </summary>
        private Dictionary<ObdeTro.GlobalEntityEnum, string> uri = new Dictionary<ObdeTro.GlobalEntityEnum, string>();
        /// <summary>
        /// Output state last applied per entity, guarded by its own lock; a missing entry counts as
        /// OFF.
        /// </summary>
        private Dictionary<ObdeTro.GlobalEntityEnum, IndicatorState> propStoreInstance = new Dictionary<ObdeTro.GlobalEntityEnum, IndicatorState>();
        /// <summary>
        /// Packed bit addresses used while HideDeployment holds; the bit is set for any non-OFF
        /// state.
        /// </summary>
        private Dictionary<ObdeTro.GlobalEntityEnum, int> timerCount = new Dictionary<ObdeTro.GlobalEntityEnum, int>();
        /// <summary>
        /// Second packed bit address per entity; this bit is set only for BRIGHT.
        /// </summary>
        private Dictionary<ObdeTro.GlobalEntityEnum, int> messageInitialized = new Dictionary<ObdeTro.GlobalEntityEnum, int>();

        /// <summary>
        /// Per buffer key, the byte array whose bits FreeTreeNode sets; it is created on first use
        /// with its length taken from wrapperList.
        /// </summary>
        private Dictionary<int, byte[]> nextHandler = new Dictionary<int, byte[]>();
        /// <summary>
        /// Dirty flags per buffer key; process calls SelectDatabase for every key flagged true.
        /// </summary>
        private Dictionary<int, bool> parentName = new Dictionary<int, bool>();
        /// <summary>
        /// Byte length per buffer key; a key must be here before FreeTreeNode first touches it, or
        /// the dictionary lookup throws.
        /// </summary>
        private Dictionary<int, int> wrapperList = new Dictionary<int, int>();

        private TreeNode rootQuery;
        /// <summary>
        /// Five-digit reading from its prefix line; null until received, and getGlobalInput passes
        /// that null on.
        /// </summary>
        private int? propStoreHeader;
        private int? versionAvailable;
        private string messageHandle;
        /// <summary>
        /// Readings divided by four on receipt that stay 0 until a line arrives; a failed parse
        /// also leaves 0, because TryParse writes 0 to its out argument.
        /// </summary>
        private int timerCache;
        private int lastCaption;
        private int fontID;
        /// <summary>
        /// Last outflow value sent by process, in the 0 to 255 range.
        /// </summary>
        private int fontInstance;
        /// <summary>
        /// Last LCD command text sent, used to skip unchanged frames.
        /// </summary>
        private string windowMap;
        /// <summary>
        /// Last display line sent, used to skip unchanged text.
        /// </summary>
        private string versionPosition;

        /// <summary>
        /// A value of 400 switches outputs to the bit buffers, while 399 or null keeps the command
        /// path.
        /// </summary>
        private bool HideDeployment { get { return rootContainer.HasValue && rootContainer.Value >= 400; } }

        /// <summary>
        /// Registers an entity under an exact line text; adding the same pair twice makes
        /// ListAssistant process that entity twice for each such line.
        /// </summary>
        private void UncheckImage(string parentVersion, GlobalEntityEnum propStoreLength)
        {
            if (!syncObjectMap.ContainsKey(parentVersion))
                syncObjectMap[parentVersion] = new List<GlobalEntityEnum>();
            syncObjectMap[parentVersion].Add(propStoreLength);
        }

        /// <summary>
        /// Handles one complete line without its newline. An exact registered line takes precedence
        /// over the prefixes, which are tried in a fixed order, and the first matching prefix
        /// handles the line.
        /// </summary>
        private void ListAssistant(string parentVersion)
        {
            if (syncObjectMap.ContainsKey(parentVersion))
            {
                foreach (GlobalEntityEnum i in syncObjectMap[parentVersion])
                {
                    if (nameAvailable.ContainsKey(i))
                    {
                        // Searches the entity's list linearly for the line: with a list of a, b
                        // and c, a line equal to c gives 2. When there is no match the previous
                        // value is kept.
                        int id = 0;
                        string[] possibleValues = nameAvailable[i];
                        while (id < possibleValues.Length && !possibleValues[id].Equals(parentVersion))
                            ++id;
                        if (id < possibleValues.Length)
                            fontMap[i] = id;
                    }
                    else
                        namePosition[i] = DateTime.Now;
                }
            }
            else if (parentVersion.StartsWith(NetworkConverter.AttachTemplate(109403)))
            {
                // Needs at least one character after the first five; the parsed remainder becomes
                // rootContainer.
                if (parentVersion.Length <= 5)
                    return;
                int rootCont;
                if (!int.TryParse(parentVersion.Substring(5), out rootCont))
                    return;
                // Storing the number, flagging the tree for a rebuild in process and sending a
                // reply command all happen only after the parse succeeds.
                rootContainer = rootCont;
                syncObjectHeader = true;
                ChangeAction(NetworkConverter.AttachTemplate(109414));
            }
            else if (parentVersion.StartsWith(NetworkConverter.AttachTemplate(109465)))
            {
                int propHead;
                // A line shorter than twelve characters has no room for Substring(7, 5) and is
                // ignored.
                if (parentVersion.Length < 12)
                    return;
                // Reads exactly five characters starting at index 7, that is, characters 7 to 11;
                // anything after index 11 is ignored.
                if (!int.TryParse(parentVersion.Substring(7, 5), out propHead))
                    return;
                propStoreHeader = propHead;
            }
            else if (parentVersion.StartsWith(NetworkConverter.AttachTemplate(109480)))
            {
                int verAv;
                if (parentVersion.Length < 12)
                    return;
                if (!int.TryParse(parentVersion.Substring(7, 5), out verAv))
                    return;
                versionAvailable = verAv;
            }
            else if (parentVersion.StartsWith(NetworkConverter.AttachTemplate(109495)))
            {
                // Parses everything after the first five characters; on failure TryParse has
                // already set the field to 0 before the return.
                if (!int.TryParse(parentVersion.Substring(5), out timerCache))
                    return;
                // Shifting right by two divides by four and rounds down: 1023 gives 255, and -5
                // gives -2.
                timerCache = timerCache >> 2;
            }
            else if (parentVersion.StartsWith(NetworkConverter.AttachTemplate(109506)))
            {
                if (!int.TryParse(parentVersion.Substring(5), out lastCaption))
                    return;
                // Same divide-by-four rule as timerCache.
                lastCaption = lastCaption >> 2;
            }
            else if (parentVersion.StartsWith(NetworkConverter.AttachTemplate(109517)))
            {
                if (!int.TryParse(parentVersion.Substring(5), out fontID))
                    return;
                fontID = fontID >> 2;
            }
        }

        /// <summary>
        /// Reads whatever the port holds, appends it to the held partial line and splits on
        /// newline. Every piece except the last is a complete line, and the last is kept for the
        /// next read. For example, held AB plus read C, newline, DE handles ABC and keeps DE; a
        /// read that ends in a newline keeps an empty string. A carriage return, if present, stays
        /// in the line.
        /// </summary>
        private void SearchComponent()
        {
            lock (activeCaption)
            {
                string str = ReadExisting();
                messageHandle = messageHandle + str;
                string[] values = messageHandle.Split(new char[] { '\n' });
                for (int i = 0; i < values.Length - 1; ++i)
                    ListAssistant(values[i]);
                messageHandle = values.Last<string>();
            }
        }

        /// <summary>
        /// Every outgoing command passes through here, with a fixed terminator appended before it
        /// is written.
        /// </summary>
        private void ChangeAction(string parentVersion)
        {
            write(parentVersion + NetworkConverter.AttachTemplate(38335));
        }

        /// <summary>
        /// Lookup order is the special brake entity, then fontMap, then namePosition, then the
        /// parsed readings; an entity known to none of these returns null.
        /// </summary>
        public int? getGlobalInput(GlobalEntityId globalEntity)
        {
            ObdeTro.GlobalEntityEnum id = (ObdeTro.GlobalEntityEnum)globalEntity.GetId();
            if (id == ObdeTro.GlobalEntityEnum.MORE_MORE_CPT_NORMAL_BRAKE)
            {
                if (fontMap.ContainsKey(id))
                {
                    // When XmlFileDesigner.activeVariable is false, the stored value is inverted:
                    // 1 gives 0, and any other value, including 0 or an index of 2, gives 1.
                    if (!XmlFileDesigner.activeVariable)
                        return fontMap[id] == 1 ? 0 : 1;
                    return fontMap[id];
                }
            }
            if (fontMap.ContainsKey(id))
                return fontMap[id];
            int? nullable;
            if (namePosition.ContainsKey(id))
            {
                DateTime now = DateTime.Now;
                // A pulse line read 0.4 s ago gives 1, and one read 1.5 s ago gives 0.
                nullable = now.Subtract(namePosition[id]).TotalSeconds > 1.0 ? 0 : 1;
            }
            else
            {
                switch (id)
                {
                    // The nullable readings return null until they are received, while the int
                    // readings return 0 until then.
                    case ObdeTro.GlobalEntityEnum.DATA_MAINTENANCE_OTHER_SECONDS:
                        return versionAvailable;
                    case ObdeTro.GlobalEntityEnum.OTHERS_OTHER_ROW:
                        return propStoreHeader;
                    case ObdeTro.GlobalEntityEnum.OTHERS_OTHER_TRIM_ELEVATOR:
                        return lastCaption;
                    case ObdeTro.GlobalEntityEnum.OTHERS_OTHER_OTHER_GUIDE:
                        return fontID;
                    case ObdeTro.GlobalEntityEnum.OTHERS_OTHER_IMPORT:
                        return timerCache;
                    default:
                        nullable = null;
                        break;
                }
            }
            return nullable;
        }

        private void BuildEmulator(int parentVersion, bool propStoreLength)
        {
            // Builds a command from a fixed start, one of two fixed parts chosen by the on/off
            // flag, and the formatted number.
            string str = NetworkConverter.AttachTemplate(109528);
            if (!propStoreLength)
                str += NetworkConverter.AttachTemplate(20408);
            else
                str += NetworkConverter.AttachTemplate(38663);
            string parentVersion1 = str + string.Format(NetworkConverter.AttachTemplate(46935), (object)parentVersion);
            ChangeAction(parentVersion1);
        }

        /// <summary>
        /// Reads the cached state under the same lock that setGlobalOutput uses to write it.
        /// </summary>
        private IndicatorState containerEnabled(ObdeTro.GlobalEntityEnum parentVersion)
        {
            lock (propStoreInstance)
                return propStoreInstance.ContainsKey(parentVersion) ? propStoreInstance[parentVersion] : IndicatorState.OFF;
        }

        /// <summary>
        /// Unpacks an address: bits 12 and up, minus one, pick the buffer; bits 8 to 11, minus one,
        /// pick the byte; the low byte is the bit mask. For example, 0x2304 gives buffer 1, byte 2
        /// and mask 0x04. Switching on sets those bits and switching off clears only those bits.
        /// The buffer is then flagged dirty.
        /// </summary>
        private void FreeTreeNode(int parentVersion, bool propStoreLength)
        {
            int key1 = (parentVersion >> 12) - 1;
            int key2 = ((parentVersion >> 8) & 15) - 1;
            byte num = (byte)(parentVersion & (int)byte.MaxValue);
            if (!nextHandler.ContainsKey(key1))
                nextHandler[key1] = new byte[wrapperList[key1]];
            byte[] numArray = nextHandler[key1];
            if (propStoreLength)
                numArray[key2] |= num;
            else
                numArray[key2] &= (byte)~num;
            parentName[key1] = true;
        }

        /// <summary>
        /// In bit-buffer mode, an entity with either bit mapping is handled there and never reaches
        /// the command path; only entities with no mapping fall through. In the command path, a
        /// call that repeats the cached state sends nothing, so setting OFF on a never-set entity
        /// does nothing.
        /// </summary>
        public void setGlobalOutput(GlobalEntityId globalEntity, IndicatorState state)
        {
            ObdeTro.GlobalEntityEnum id = (ObdeTro.GlobalEntityEnum)globalEntity.GetId();
            if (HideDeployment)
            {
                bool flag = false;
                if (timerCount.ContainsKey(id))
                {
                    FreeTreeNode(timerCount[id], state != IndicatorState.OFF);
                    flag = true;
                }
                if (messageInitialized.ContainsKey(id))
                {
                    FreeTreeNode(messageInitialized[id], state == IndicatorState.BRIGHT);
                    flag = true;
                }
                if (flag)
                    return;
            }
            if (!previousCancel.ContainsKey(id) || this.containerEnabled(id) == state)
                return;
            lock (propStoreInstance)
                propStoreInstance[id] = state;
            // The first command is on for any non-OFF state; the optional second one is on only
            // for BRIGHT.
            BuildEmulator(previousCancel[id], state != IndicatorState.OFF);
            if (!messageSet.ContainsKey(id))
                return;
            BuildEmulator(messageSet[id], state == IndicatorState.BRIGHT);
        }

        public void setLightTest(bool test)
        {
        }

        /// <summary>
        /// Rebuilds the tree on each call: it clears rootQuery's children, adds a fresh info node
        /// tagged with rootQuery, and adds a formatted line with rootContainer when that value is
        /// known.
        /// </summary>
        public TreeNode identification()
        {
            TreeNode infoNode = getInfoNode();
            infoNode.Tag = rootQuery;
            rootQuery.Nodes.Clear();
            rootQuery.Nodes.Add(infoNode);
            if (rootContainer.HasValue)
            {
                rootQuery.Nodes.Add(string.Format(NetworkConverter.AttachTemplate(109535), (object)rootContainer.Value));
            }
            return rootQuery;
        }

        /// <summary>
        /// Returns an empty sequence.
        /// </summary>
        public IEnumerable<string> buildHardwareList()
        {
            yield break;
        }

        /// <summary>
        /// Always reports ready.
        /// </summary>
        public bool hardwareReady()
        {
            return true;
        }

        public void setIndicatorIntensities(Dictionary<IndicatorColor, int[]> indicatorIntensities)
        {
        }

        public void setDimMode(bool mode)
        {
        }

        public void setPowerEnable(HardwareAddress address, bool power, bool backLight)
        {
        }

        public void close()
        {
            // Sends one fixed command through ChangeAction.
            ChangeAction(NetworkConverter.AttachTemplate(38326));
        }

        public void fastProcess()
        {
        }

        /// <summary>
        /// Each cycle first rebuilds the tree if flagged, which happens even while clearToWrite is
        /// false. Once writing is allowed, it sends only the values that changed since the last
        /// send and then flushes the dirty bit buffers.
        /// </summary>
        public void process()
        {
            if (syncObjectHeader)
            {
                syncObjectHeader = false;
                identification();
            }
            if (!clearToWrite)
                return;

            // Scales a 0 to 100 percentage to 0 to 255 and truncates: 50 gives 127, because 127.5
            // is cut, and 100 gives 255.
            int outflowPercentage = (int)(PathTree.EditClient.pneumatic.outflowValvePercentage * 2.55);
            if (outflowPercentage != fontInstance)
            {
                ChangeAction(string.Format(NetworkConverter.AttachTemplate(109554), (object)outflowPercentage));
                fontInstance = outflowPercentage;
            }
            LCDContent content = PathTree.EditClient.electrical.electricPanel.lcd.content;
            int numerical = content.getNumerical(0, true);
            // Clamped to plus or minus 99 and later padded to three characters; for example, -7
            // becomes a space followed by -7, and 150 becomes a space followed by 99.
            if (numerical > 99)
                numerical = 99;
            else if (numerical < -99)
                numerical = -99;
            string parentVersion = string.Format(NetworkConverter.AttachTemplate(109579), (object)numerical.ToString().PadLeft(3), (object)content.getNumerical(2, true), (object)content.getNumerical(3, true), (object)content.getNumerical(4, true), (object)content.getNumerical(5, true));
            // The command is sent only when the formatted text is exactly 18 characters long, so
            // readings that widen any field are dropped, and only when it differs from the last
            // one sent.
            if (parentVersion.Length == 18 && parentVersion != windowMap)
            {
                windowMap = parentVersion;
                ChangeAction(parentVersion);
            }
            PathTree.EditClient.navigation.adirs.straightDisplayMode = true;
            // Takes the first string from content(14, 1), or null if there is none; null is never
            // sent.
            string parentVersion1 = PathTree.EditClient.navigation.adirs.display.content.content(14, 1).FirstOrDefault<string>();
            if (parentVersion1 != null && parentVersion1 != versionPosition)
            {
                versionPosition = parentVersion1;
                ChangeAction(NetworkConverter.AttachTemplate(109648) + parentVersion1);
            }
            // ToArray takes a snapshot of the flagged keys first, so SelectDatabase may change
            // parentName without breaking the enumeration.
            foreach (int key in parentName.Where(pair => pair.Value).Select(pair => pair.Key).ToArray())
                SelectDatabase(key);
        }

        /// <summary>
        /// Each of four entities sends its own fixed command when set true. A false value sends
        /// nothing, and INTERNET_GRAPHICS_LEVEL_TURN_COMPLETE sends nothing for either value.
        /// </summary>
        public void setGlobalGate(GlobalEntityId globalEntity, bool value)
        {
            ObdeTro.GlobalEntityEnum id = (ObdeTro.GlobalEntityEnum)globalEntity.GetId();
            if (id != ObdeTro.GlobalEntityEnum.INTERNET_GRAPHICS_LEVEL_TURN_COMPLETE)
            {
                if (id != ObdeTro.GlobalEntityEnum.FORM_BASIC_HIDE)
                {
                    if (id != ObdeTro.GlobalEntityEnum.NAME_HIDE_BASIC)
                    {
                        if (id != ObdeTro.GlobalEntityEnum.COMMAND_FOLDER_AUDIO_ATTACH)
                        {
                            if (id == ObdeTro.GlobalEntityEnum.COMMAND_FOLDER_SERVICE_ORDER && value)
                                ChangeAction(NetworkConverter.AttachTemplate(109708));
                        }
                        else if (value)
                            ChangeAction(NetworkConverter.AttachTemplate(109691));
                    }
                    else if (value)
                        ChangeAction(NetworkConverter.AttachTemplate(109674));
                }
                else if (value)
                    ChangeAction(NetworkConverter.AttachTemplate(109657));
            }
        }

        /// <summary>
        /// Gauges with no mapping are ignored. The converted value is truncated to int, and the
        /// command is sent only when its text differs from the last one for that entity, so the
        /// first value is always sent.
        /// </summary>
        public void setGlobalGauge(GlobalEntityId globalEntity, double value)
        {
            ObdeTro.GlobalEntityEnum id = (ObdeTro.GlobalEntityEnum)globalEntity.GetId();
            if (!addressLength.ContainsKey(id))
                return;
            Calibrator direct = (Calibrator)addressLength[id][1];
            string parentVersion = string.Format(NetworkConverter.AttachTemplate(109725), addressLength[id][0], (object)(int)((SimpleCalibrator)direct).convert(value));
            if (uri.ContainsKey(id))
            {
                if (uri[id].Equals(parentVersion))
                    return;
                uri[id] = parentVersion;
                ChangeAction(parentVersion);
            }
            else
            {
                uri[id] = parentVersion;
                ChangeAction(parentVersion);
            }
        }

        public void setGlobalGaugePower(GlobalEntityId entity, bool hasPower, bool backLight)
        {
        }

        /// <summary>
        /// Fixed driver name string.
        /// </summary>
        public string driver
        {
            get
            {
                return NetworkConverter.AttachTemplate(109261);
            }
        }

        public void setGlobalOutput(GlobalEntityId entity, double value)
        {
        }

        /// <summary>
        /// Holds a deadline and the port object it belongs to.
        /// </summary>
        sealed class PartitionStack
        {
            public DateTime parentVersion;
            public FileType propStoreLength;

            /// <summary>
            /// Sets the owner's clearToWrite once the current time has passed the deadline; before
            /// then, or when the flag is already set, it does nothing. It never clears the flag.
            /// </summary>
            internal void FormatContext()
            {
                if (propStoreLength.clearToWrite || DateTime.Now.CompareTo(parentVersion) <= 0)
                    return;
                propStoreLength.clearToWrite = true;
            }
        }
    }
}
