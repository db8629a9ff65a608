/*
 * A singleton driver that talks to a serial device and turns its messages into simulator inputs.
 * ConnectClient opens the port and hooks ClearToolbox, which splits received text on NUL
 * characters and hands each message to ListOutline. ListOutline dispatches each message to a
 * prefix handler, to the exact-message tables, or to InsertNetwork for data frames, updating the
 * value tables that getGlobalInput reads. In the other direction, process() runs on each cycle and
 * sends changed radio frequencies, master-power changes and the packed indicator bits. Every
 * outgoing text goes through DetachConnection, which routes it by the direct and remote flags.
 */
using BeldaLor;
using ObdeTro;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GlobalEntityEnum = ObdeTro.GlobalEntityEnum;

namespace ZenreVio {
    /// <summary>
    /// Holds one shared set of lookup tables; the entity-keyed maps are read by getGlobalInput and
    /// written by the receive path.
    /// </summary>
    internal sealed class XmlFileService : CyvoTor.RS232, CyvoTor.IGlobalHardwareImplementor, CyvoTor.IHardwareImplementor {

        #region collections
        /// <summary>
        /// The single instance, created the first time DisableActivity is read.
        /// </summary>
        private static XmlFileService namesAvailable;
        /// <summary>
        /// Maps an exact incoming message to the entities it affects. UncheckImage fills it by
        /// appending, so an entity added twice for one message is processed twice.
        /// </summary>
        internal Dictionary<string, List<GlobalEntityEnum>> syncObjectMap;
        /// <summary>
        /// For a multi-state entity, the ordered messages it can receive; the index of the matching
        /// message becomes that entity's value in fontMap.
        /// </summary>
        internal Dictionary<GlobalEntityEnum, string[]> nameAvailable;
        /// <summary>
        /// Per-entity hold time in seconds for momentary entities; ListOutline uses 0.5 when an
        /// entity has no entry here.
        /// </summary>
        internal Dictionary<GlobalEntityEnum, double> variableCount;
        internal Dictionary<GlobalEntityEnum, string> previousCancel;
        /// <summary>
        /// Five-character key to entity, rewritten by OpenEditor and read when auto frames arrive.
        /// </summary>
        internal Dictionary<string, GlobalEntityEnum> rootNode;
        internal Dictionary<GlobalEntityEnum, string[]> cancelHandle;
        /// <summary>
        /// Current input value per entity, returned first by getGlobalInput.
        /// </summary>
        internal Dictionary<GlobalEntityEnum, int> fontMap;
        /// <summary>
        /// Three-character message prefix to entity for signed relative values; getGlobalInput
        /// resets these entities to 0 after each read.
        /// </summary>
        internal Dictionary<string, GlobalEntityEnum> lastGenerator;
        /// <summary>
        /// Expiry time per momentary entity; the input reads 1 until the time passes and 0
        /// afterwards.
        /// </summary>
        internal Dictionary<GlobalEntityEnum, DateTime> namePosition;
        /// <summary>
        /// Indicator states per entity, packed into bytes by OpenComponent.
        /// </summary>
        internal Dictionary<GlobalEntityEnum, CyvoTor.IndicatorState> parentQuery;
        /// <summary>
        /// Message prefix to handler; the handler receives the text that follows the prefix.
        /// </summary>
        internal Dictionary<string, ContextEditor> urlCount;
        internal List<GlobalEntityEnum> timerInstance;
        /// <summary>
        /// Groups of entities; each group is packed into one byte of the indicator frame.
        /// </summary>
        internal GlobalEntityEnum[][] activeVariable;
        #endregion
        #region variables
        private bool logDisposed;
        private bool nextValues;
        /// <summary>
        /// Received text that has not yet been ended by a NUL; ClearToolbox keeps it across reads.
        /// </summary>
        private string outputMap;
        /// <summary>
        /// While the current time is before this value, ExitStream skips its unforced updates; it
        /// is set 2 s after each data frame.
        /// </summary>
        private DateTime filterHandle;
        /// <summary>
        /// Four pending halves of two paired radio values. InsertNetwork combines a pair once both
        /// halves are present, and process() clears all four when colorLength passes.
        /// </summary>
        private uint? categoryMap;
        private uint? parentFilter;
        private uint? firstWindow;
        private uint? parentWrapper;
        /// <summary>
        /// The last frequency strings sent per radio, so that ExitStream sends only changes.
        /// </summary>
        private string childCancel;
        private string logCache;
        private string generatorHeader;
        private string idHeader;
        private string queryCount;
        private string categoryCollection;
        private string nextLock;
        private bool logID;
        private bool queryEnabled;
        /// <summary>
        /// The two axis inputs returned by getGlobalInput for entities 425 and 424.
        /// </summary>
        private int? currentId;
        private int? containerHandle;
        /// <summary>
        /// Deadline for the pending radio halves; DateTime.MinValue means no deadline is set.
        /// </summary>
        private DateTime colorLength;
        /// <summary>
        /// When set, the next process() call sends the indicator frame once and clears the flag.
        /// </summary>
        private bool outputHandle;
        /// <summary>
        /// Set from the version response; setGlobalGauge does nothing while it is false.
        /// </summary>
        private bool firstLine;
        /// <summary>
        /// The last master-power state seen, so process() sends the power message only when that
        /// state changes.
        /// </summary>
        private bool windowInitialized;
        private CyvoTor.Calibrator queryHandle;
        /// <summary>
        /// The last value sent per gauge index, used by BuildBitmap to skip repeats.
        /// </summary>
        private Dictionary<int, int> syncObjectID;
        #endregion


        /// <summary>
        /// The tables start empty: the NG3 prefix handlers and entity maps that would fill them
        /// are in no file.
        /// </summary>
        private XmlFileService() {
            this.syncObjectMap = new Dictionary<string, List<GlobalEntityEnum>>();
            this.nameAvailable = new Dictionary<GlobalEntityEnum, string[]>();
            this.variableCount = new Dictionary<GlobalEntityEnum, double>();
            this.previousCancel = new Dictionary<GlobalEntityEnum, string>();
            this.rootNode = new Dictionary<string, GlobalEntityEnum>();
            this.cancelHandle = new Dictionary<GlobalEntityEnum, string[]>();
            this.fontMap = new Dictionary<GlobalEntityEnum, int>();
            this.lastGenerator = new Dictionary<string, GlobalEntityEnum>();
            this.namePosition = new Dictionary<GlobalEntityEnum, DateTime>();
            this.parentQuery = new Dictionary<GlobalEntityEnum, CyvoTor.IndicatorState>();
            this.urlCount = new Dictionary<string, ContextEditor>();
            this.timerInstance = new List<GlobalEntityEnum>();
            this.activeVariable = new GlobalEntityEnum[0][];
            this.syncObjectID = new Dictionary<int, int>();
        }

        #region properties
        /// <summary>
        /// True once ConnectClient has opened the port; serial writes and the identification node
        /// depend on it.
        /// </summary>
        public bool direct {
            get {
                return this.logDisposed;
            }
            set {
                this.logDisposed = value;
            }
        }
        /// <summary>
        /// When true, DetachConnection also forwards each message through ActivatorList.
        /// </summary>
        public bool remote {
            get {
                return this.nextValues;
            }
            set {
                this.nextValues = value;
            }
        }
        /// <summary>
        /// Creates the instance on first read and returns that same object on every later read.
        /// </summary>
        public static XmlFileService DisableActivity {
            get {
                if (XmlFileService.namesAvailable == null) {
                    XmlFileService.namesAvailable = new XmlFileService();
                }
                return XmlFileService.namesAvailable;
            }
        }
        /// <summary>
        /// Returns a handler that scales the integer text from 0..parentVersion onto 0..255 and
        /// stores the result for every listed entity. For example, with parentVersion 1023 and
        /// input "512", 255*512/1023 gives 127 by integer division. Non-numeric text changes
        /// nothing, and parentVersion must not be zero because it is the divisor.
        /// </summary>
        private ContextEditor RemoveMenu(int parentVersion, params GlobalEntityEnum[] propStoreLength) {
            return delegate(string keywordsMap) {
                int num;
                if (int.TryParse(keywordsMap, out num)) {
                    GlobalEntityEnum[] array = propStoreLength;
                    for (int i = 0; i < array.Length; i++) {
                        GlobalEntityEnum key = array[i];
                        // The multiplication is done in int before the division, so 255*num must
                        // fit in an int.
                        this.fontMap[key] = (int)(255 * num / parentVersion);
                    }
                }
            };
        }
        /// <summary>
        /// Returns a handler driven by one number. The first entity is set to 0 above 740 and to 1
        /// otherwise. The second entity is scaled by 710 only below 740. For example, "700" sets
        /// the first entity to 1 and the second to 255*700/710 = 251. For "740", the first entity
        /// becomes 1 and the second is left unchanged.
        /// </summary>
        private ContextEditor ListAspect(GlobalEntityEnum parentVersion, GlobalEntityEnum propStoreLength) {
            return delegate(string keywordsMap) {
                int num;
                if (int.TryParse(keywordsMap, out num)) {
                    this.fontMap[parentVersion] = (num > 740) ? 0 : 1;
                    if (num < 740) {
                        this.fontMap[propStoreLength] = (int)(255 * num / 710);
                    }
                }
            };
        }
        /// <summary>
        /// Builds the indicator frame: "33", then each ASCII byte of a fixed tag as hex, then one
        /// byte per entity group, each part preceded by ':'. The same group bytes are also written
        /// to the console as two-digit hex.
        /// </summary>
        public string OpenComponent {
            get {
                StringBuilder stringBuilder = new StringBuilder();
                StringBuilder stringBuilder2 = new StringBuilder();
                List<byte> list = new List<byte>();
                stringBuilder.Append("33");
                byte[] bytes = Encoding.ASCII.GetBytes("PMDG_NG3_Data");
                using (IEnumerator<string> enumerator = bytes.Select((byte x) => x.ToString("X")).GetEnumerator()) {
                    while (enumerator.MoveNext()) {
                        string s = enumerator.Current;
                        stringBuilder.Append(":").Append(s);
                    }
                }
                GlobalEntityEnum[][] array = this.activeVariable;
                for (int i = 0; i < array.Length; i++) {
                    GlobalEntityEnum[] source = array[i];
                    byte b = 0;
                    // The group is walked in reverse and shifted left at each step, so the group's
                    // first entity ends in bit 0. For example, [A,B,C] with A and C on gives 1,
                    // then 2, then 5. Entities beyond the eighth in a group shift out of the byte.
                    using (IEnumerator<GlobalEntityEnum> enumerator2 = source.Reverse<GlobalEntityEnum>().GetEnumerator()) {
                        while (enumerator2.MoveNext()) {
                            GlobalEntityEnum key = enumerator2.Current;
                            b = (byte)((int)b << 1);
                            // A state counts as on when it is recorded and differs from the enum's
                            // default value.
                            if (this.parentQuery.ContainsKey(key) && this.parentQuery[key] != default(CyvoTor.IndicatorState)) {
                                b += 1;
                            }
                        }
                    }
                    stringBuilder2.Append(string.Format("{0:X2} ", b));
                    list.Add(b);
                    // Frame bytes use "X" without padding, so a value under 16 becomes one hex
                    // digit; the console line uses X2.
                    stringBuilder.Append(":").Append(b.ToString("X"));
                }
                Console.WriteLine("PMDG_Compact>>Data(UctBits:" + stringBuilder2.ToString());
                return stringBuilder.ToString();
            }
        }
        #endregion

        #region functions
        /// <summary>
        /// Opens the port at 38400 baud, 8N1, with a 40 ms write delay, and sets direct so later
        /// writes go to the port. The receive handler is attached before the version request is
        /// written, so the reply reaches ListOutline.
        /// </summary>
        internal void ConnectClient(string parentVersion) {
            base.msecWriteDelay = 40;
            this.direct = true;
            base.enable(parentVersion, "NG3Comm", 38400, 8, System.IO.Ports.Parity.None, System.IO.Ports.StopBits.One);
            base.onDataReceived += new CyvoTor.RS232.pollDelegate(this.ClearToolbox);
            // The deadline is captured once, at connect time: if writing is still blocked 10 s
            // later, each poll turns clearToWrite back on.
            DateTime timeReceived = DateTime.Now.AddSeconds(10.0);
            base.onPoll += delegate() {
                if (!this.clearToWrite && DateTime.Now.CompareTo(timeReceived) > 0) {
                    this.clearToWrite = true;
                }
            };
            base.haltAfterWrite = true;
            this.write("2:NG3*:VERSION:REQUEST");
        }
        /// <summary>
        /// For each rootNode entry, adds a key made of the first three characters plus "00" that
        /// maps to the entity named like the original but without "GEE_I". For example, key "12345"
        /// adds "12300". The new keys are gathered in a separate dictionary first, because changing
        /// rootNode while enumerating it throws. Keys shorter than three characters, or names that
        /// Enum.Parse cannot find, throw.
        /// </summary>
        private void OpenEditor() {
            var dictionary = new Dictionary<string, GlobalEntityEnum>();
            foreach (var current in rootNode)
            {
                dictionary[current.Key.Substring(0, 3) + "00"] = (GlobalEntityEnum)Enum.Parse(typeof(GlobalEntityEnum), current.Value.ToString().Replace("GEE_I", string.Empty));
            }
            foreach (KeyValuePair<string, GlobalEntityEnum> current in dictionary)
            {
                this.rootNode[current.Key] = current.Value;
            }
        }
        /// <summary>
        /// Stores the flag. When it is true, the method passes each indicator's current state, as a
        /// number, to setGlobalOutput and then forces a resend of all frequencies. When it is
        /// false, it clears the stored indicator states.
        /// </summary>
        private void CleanOutline(bool parentVersion) {
            this.queryEnabled = parentVersion;
            if (parentVersion) {
                foreach (CyvoTor.IOElement current in CyvoTor.IOElement.getIOElements()) {
                    if (current is CyvoTor.Indicator) {
                        CyvoTor.Indicator indicator = (CyvoTor.Indicator)current;
                        if (indicator.globalEntity != null) {
                            this.setGlobalOutput(indicator.globalEntity, (double)((int)indicator.getState()));
                        }
                    }
                }
                this.OpenCondition();
                return;
            }
            this.parentQuery.Clear();
        }
        /// <summary>
        /// Creates the list on first use, then appends the entity.
        /// </summary>
        private void UncheckImage(string parentVersion, GlobalEntityEnum propStoreLength) {
            if (!this.syncObjectMap.ContainsKey(parentVersion)) {
                this.syncObjectMap[parentVersion] = new List<GlobalEntityEnum>();
            }
            this.syncObjectMap[parentVersion].Add(propStoreLength);
        }
        /// <summary>
        /// Builds the display node. In direct mode, a port info node is added whose Tag refers back
        /// to the parent node.
        /// </summary>
        public System.Windows.Forms.TreeNode identification() {
            if (this.direct) {
                System.Windows.Forms.TreeNode treeNode = new System.Windows.Forms.TreeNode("ProSimCommon Hardware Manager");
                System.Windows.Forms.TreeNode infoNode = base.getInfoNode();
                infoNode.Tag = treeNode;
                treeNode.Nodes.Add(infoNode);
                return treeNode;
            }
            if (this.remote) {
                return new System.Windows.Forms.TreeNode("Remote TelveNia Hardware Manager");
            }
            return new System.Windows.Forms.TreeNode("ProSimCommon Hardware Manager");
        }
        public IEnumerable<string> buildHardwareList() {
            yield break;
        }
        /// <summary>
        /// Always reports ready.
        /// </summary>
        public bool hardwareReady() {
            return true;
        }
        public void setDimMode(bool mode) {
        }
        /// <summary>
        /// In direct mode, sends the version request text through DetachConnection as it closes.
        /// </summary>
        public void close() {
            if (this.direct) {
                this.DetachConnection("2:NG3*:VERSION:REQUEST");
            }
        }
        /// <summary>
        /// Checks the sources in a fixed order: fontMap, then the momentary expiry times, then the
        /// two axis values, else null. While logID is set, entities 383–386 return null even when a
        /// value is stored. Relative entities listed in lastGenerator are returned once and then
        /// reset to 0, so each received count is delivered only once.
        /// </summary>
        public int? getGlobalInput(BeldaLor.GlobalEntityId globalEntity) {
            GlobalEntityEnum key = (GlobalEntityEnum)globalEntity.GetId();
            int? num = default(int?);
            if (this.fontMap.ContainsKey(key)) {
                if (this.logID) {
                    if (key == (GlobalEntityEnum)385 || key == (GlobalEntityEnum)386 || key == (GlobalEntityEnum)383 || key == (GlobalEntityEnum)384) {
                        return num;
                    }
                }
                int result = this.fontMap[key];
                if (this.lastGenerator.Values.Contains(key)) {
                    this.fontMap[key] = 0;
                }
                return new int?(result);
            }
            // Returns 1 until the expiry time passes, then 0. For example, a message at time t
            // with the default hold reads 1 until t+0.5 s.
            if (this.namePosition.ContainsKey(key)) {
                DateTime now = DateTime.Now;
                return new int?((now.CompareTo(this.namePosition[key]) > 0) ? 0 : 1);
            }
            switch (key) {
            case (GlobalEntityEnum)424:
                return this.containerHandle;
            case (GlobalEntityEnum)425:
                return this.currentId;
            default:
                return num;
            }
        }
        /// <summary>
        /// Forwards the text to the remote link when remote is set, and writes it to the port with
        /// a trailing space when direct is set. The message can go to both, or to neither when both
        /// flags are false.
        /// </summary>
        public void DetachConnection(string parentVersion) {
            if (this.remote) {
                ActivatorList.QuoteImage.ReduceNetwork(parentVersion);
            }
            if (this.direct) {
                parentVersion = parentVersion + " ";
                base.write(parentVersion);
            }
        }
        public void setIndicatorIntensities(Dictionary<BeldaLor.IndicatorColor, int[]> indicatorIntensities) {
        }
        public void setPowerEnable(CyvoTor.HardwareAddress address, bool power, bool backLight) {
        }
        /// <summary>
        /// Handles one complete message in priority order: version responses, then prefix handlers,
        /// then exact-message tables, then data frames, then auto frames and signed relative
        /// values. The message is logged only when the configured level equals 1.
        /// </summary>
        internal void ListOutline(string parentVersion) {
            if (DiskSet.instance.configuration.namesAvailable == (BeldaLor.Log.LogLevelEnum)1) {
                BeldaLor.Log.log("NG3 Callback", parentVersion, false);
            }
            // FirstOrDefault returns a default pair with a null Key when no prefix matches. When
            // several prefixes match, dictionary enumeration order decides which handler runs.
            KeyValuePair<string, ContextEditor> keyValuePair = this.urlCount.FirstOrDefault((KeyValuePair<string, ContextEditor> k) => parentVersion.StartsWith(k.Key));
            if (parentVersion.StartsWith("2:NG3*:VERSION:RESPONSE:")) {
                BeldaLor.Log.log("NG3Comm", "PMDG_NG3 exported version data:" + parentVersion, false);
                if (parentVersion.StartsWith("2:NG3*:VERSION:RESPONSE:MCP:")) {
                    // Gauge output is enabled only when the MCP version text contains one of the
                    // three listed tokens; any other MCP version disables it.
                    this.firstLine = (parentVersion.Contains("2:421.12.3-487") || parentVersion.Contains("2:421.12.7-487") || parentVersion.Contains("2:421.12.1-487"));
                    BeldaLor.Log.log("NG3Comm", "PMDG_NG3*:VERSION:UPDATED MAX SIM VARS", false);
                }
                return;
            }
            if (keyValuePair.Key != null) {
                // The handler gets the text that follows the matched prefix.
                string obj = parentVersion.Substring(keyValuePair.Key.Length);
                keyValuePair.Value(obj);
                return;
            }
            if (this.syncObjectMap.ContainsKey(parentVersion)) {
                using (List<GlobalEntityEnum>.Enumerator enumerator = this.syncObjectMap[parentVersion].GetEnumerator()) {
                    while (enumerator.MoveNext()) {
                        GlobalEntityEnum current = enumerator.Current;
                        // Multi-state entity: its value becomes the index of the message in its
                        // list. For example, the list ["A","B","C"] and message "B" give 1. When
                        // the message is not in the list, num equals the length and the stored
                        // value is left unchanged.
                        if (this.nameAvailable.ContainsKey(current)) {
                            int num = 0;
                            string[] array = this.nameAvailable[current];
                            while (num < array.Length && array[num] != parentVersion) {
                                num++;
                            }
                            // logID is cleared when entity 383 or 384 receives any index other
                            // than 1, or entity 385 or 386 receives any index other than 2.
                            if ((num != 1 && (current == (GlobalEntityEnum)384 || current == (GlobalEntityEnum)383)) || (num != 2 && (current == (GlobalEntityEnum)385 || current == (GlobalEntityEnum)386))) {
                                this.logID = false;
                            }
                            if (num < array.Length) {
                                this.fontMap[current] = num;
                            }
                        } else {
                            // Momentary entity: its expiry becomes now plus its hold time, so
                            // repeated messages extend it.
                            double num2 = 0.5;
                            if (this.variableCount.ContainsKey(current)) {
                                num2 = this.variableCount[current];
                            }
                            this.namePosition[current] = DateTime.Now.AddSeconds(num2);
                        }
                    }
                    return;
                }
            }
            if (parentVersion.StartsWith("NG3Comm>>Data(")) {
                bool defaultValue = this.InsertNetwork(parentVersion);
                // Holds off ExitStream's unforced frequency updates for 2 s after each data frame.
                this.filterHandle = DateTime.Now.AddSeconds(2.0);
                return;
            }
            if (parentVersion.StartsWith("NG3Comm>>Data(UC00000000:00000000:")) {
                int num3;
                if (int.TryParse(parentVersion.Substring(8), out num3)) {
                    num3 = (int)Math.Round(0.0004235087299 * num3 * num3 + 0.5667505693 * num3);
                    if (parentVersion[7] == '0') {
                        num3 -= 512;
                        if (Math.Abs(num3) < 357) {
                            this.currentId = new int?((int)Math.Round((double)(5 * num3 / 357f)));
                        } else {
                            this.currentId = new int?((int)(Math.Round((double)(10 * (Math.Abs(num3) - 357) / 92f)) + 5.0) * Math.Sign(num3));
                            if (this.currentId < -15) {
                                this.currentId = new int?(-15);
                            } else if (this.currentId > 15) {
                                this.currentId = new int?(15);
                            }
                        }
                    } else {
                        this.containerHandle = new int?(10 * num3 / 1023);
                    }
                }
                return;
            }
            if (parentVersion.StartsWith("NG3Comm>>Auto(") || parentVersion.StartsWith("NG3Comm>>Data(UC00000000:00000000:UAC:")) {
                // Auto frames with the longer prefix send 0 to the activator, and other auto
                // frames send 1.
                bool flag = parentVersion.StartsWith("NG3Comm>>Data(UC00000000:00000000:UAC:");
                string parentVersion2 = parentVersion.Substring(1, 4).Trim();
                if (this.rootNode.ContainsKey(parentVersion2)) {
                    FunctionService.QuoteImage.UpdateActivator(this.rootNode[parentVersion2], flag ? 0 : 1);
                    return;
                }
            } else if (parentVersion.Length > 3 && this.lastGenerator.ContainsKey(parentVersion.Substring(0, 3))) {
                GlobalEntityEnum key = this.lastGenerator[parentVersion.Substring(0, 3)];
                int num5 = (parentVersion[3] == '0') ? -1 : 1;
                int num6 = int.Parse(parentVersion.Substring(4));
                this.fontMap[key] = num5 * num6;
            }
        }
        /// <summary>
        /// Parses a data frame as four hex digits at index 2 (the id), a width digit at index 6
        /// that must be 1, 2 or 4, and the value from index 7. It returns false on any parse
        /// failure or unknown signed id, and true otherwise.
        /// </summary>
        public bool InsertNetwork(string parentVersion) {
            if (!parentVersion.StartsWith("NG3Comm>>Data(") || parentVersion.Length < 8) {
                return false;
            }
            string s = parentVersion.Substring(2, 4);
            int num;
            try {
                num = Convert.ToInt32(s, 16);
            } catch {
                return false;
            }
            int num2;
            if (!int.TryParse(parentVersion.Substring(6, 1), out num2)) {
                return false;
            }
            if (num2 != 1 && num2 != 2 && num2 != 4) {
                return false;
            }
            uint? num3 = default(uint?);
            string text = parentVersion.Substring(7);
            int num4;
            uint num5;
            // A signed value is sent to the activator in hundredths. For example, "+150" becomes
            // 1.5. For id 11968 it is also multiplied by 2.3, and its sign is flipped while
            // TreeNodeList.childSession is set.
            if (text.StartsWith("+") || text.StartsWith("-")) {
                if (!int.TryParse(text, out num4)) {
                    return false;
                }
                if (num == 11952) {
                    ActivatorList.QuoteImage.OpenActivity((double)num4 / 100.0);
                } else {
                    if (num != 11968) {
                        return false;
                    }
                    ActivatorList.QuoteImage.NavigateBuilder((TreeNodeList.childSession ? -1 : 1) * num4 / 100.0 * 2.3);
                }
                return true;
            } else {
                if (!uint.TryParse(text, out num5)) {
                    return false;
                }
                num3 = new uint?(num5);
                // 9 means the id selects no single radio. The four paired ids store one half each
                // and restart the 2 s window in which the other half must arrive.
                int num6 = 9;
                switch (num) {
                case 848:
                    num6 = 0;
                    break;
                case 850:
                    num6 = 1;
                    break;
                case 846:
                    num6 = 4;
                    break;
                case 12568:
                    num6 = 5;
                    break;
                case 852:
                    num6 = 6;
                    break;
                case 854:
                    this.parentFilter = num3;
                    this.colorLength = DateTime.Now.AddSeconds(2.0);
                    break;
                case 844:
                    this.categoryMap = num3;
                    this.colorLength = DateTime.Now.AddSeconds(2.0);
                    break;
                case 726:
                    this.parentWrapper = num3;
                    this.colorLength = DateTime.Now.AddSeconds(2.0);
                    break;
                case 724:
                    this.firstWindow = num3;
                    this.colorLength = DateTime.Now.AddSeconds(2.0);
                    break;
                }
                try {
                    if (num6 == 0 || num6 == 1 || num6 == 4 || num6 == 5) {
                        // The value is zero-padded to four digits before a dot is inserted at
                        // index 3.
                        string str = "XPDR: " + string.Format("{0:D4}", num3);
                        str = str.Insert(3, ".");
                        PathTree.EditClient.currentId[(BeldaLor.RadioIDEnum)num6].activeString = str;
                    } else if (num6 == 6) {
                        string activeString = string.Format("{0:D4}", num3);
                        PathTree.EditClient.currentId[(BeldaLor.RadioIDEnum)num6].activeString = activeString;
                    }
                    // Once both halves of a pair are present, they are combined by FreePane and
                    // both are cleared, so the next pair starts empty.
                    if (this.categoryMap != null && this.parentFilter != null) {
                        PathTree.EditClient.currentId[(BeldaLor.RadioIDEnum)2].activeString = XmlFileService.FreePane(this.categoryMap.Value, this.parentFilter.Value);
                        this.categoryMap = (this.parentFilter = default(uint?));
                    }
                    if (this.firstWindow != null && this.parentWrapper != null) {
                        PathTree.EditClient.currentId[(BeldaLor.RadioIDEnum)3].activeString = XmlFileService.FreePane(this.firstWindow.Value, this.parentWrapper.Value);
                        this.firstWindow = (this.parentWrapper = default(uint?));
                    }
                } catch {
                }
                return true;
            }
        }
        /// <summary>
        /// Pads both values to six digits and returns the first digit of the second value, all of
        /// the first, a dot, and the third digit of the second. For example, (123456, 789012) gives
        /// "7123456.9". Values above 999999 are longer, but only indexes 0 and 2 of the second
        /// value are read.
        /// </summary>
        public static string FreePane(uint parentVersion, uint propStoreLength) {
            string text = string.Format("{0:D6}", parentVersion);
            string text2 = string.Format("{0:D6}", propStoreLength);
            return string.Concat(text2[0].ToString(), text, ".", text2[2].ToString());
        }
        /// <summary>
        /// Runs once per cycle in a fixed order: unforced frequency updates, expiry of pending
        /// radio halves, the master-power message, then the indicator frame when one was requested.
        /// </summary>
        public void process() {
            this.ExitStream(false);
            if (this.colorLength != DateTime.MinValue) {
                if (DateTime.Now.CompareTo(this.colorLength) > 0) {
                    this.colorLength = DateTime.MinValue;
                    this.categoryMap = (this.parentFilter = (this.firstWindow = (this.parentWrapper = default(uint?))));
                }
            }
            if (this.direct) {
                bool masterPower = PathTree.EditClient.electrical.masterPower;
                // Sends one message per power change, using field 0 when power is on and 1 when it
                // is off.
                if (masterPower != this.windowInitialized) {
                    this.windowInitialized = masterPower;
                    if (masterPower) {
                        this.write("33:PMDG_NG3_SDK_DATA:NG3_Data:0:" + 195 + " ");
                    } else {
                        this.write("33:PMDG_NG3_SDK_DATA:NG3_Data:1:" + 195 + " ");
                    }
                }
            }
            if (this.outputHandle) {
                this.outputHandle = false;
                this.DetachConnection(this.OpenComponent);
            }
        }
        /// <summary>
        /// Sends each radio's frequency only when it differs from the last one sent, or for every
        /// radio when parentVersion is true, and updates the cache as it sends. Unforced calls
        /// return early during the hold set by data frames.
        /// </summary>
        public void ExitStream(bool parentVersion) {
            if (!parentVersion && this.filterHandle != DateTime.MinValue) {
                DateTime now = DateTime.Now;
                bool flag = now.CompareTo(this.filterHandle) < 0;
                if (flag) {
                    return;
                }
            }
            PathTree eclientStorage = PathTree.EditClient;
            string text = eclientStorage.SaveDirectory((BeldaLor.RadioIDEnum)0);
            string text2 = eclientStorage.SaveDirectory((BeldaLor.RadioIDEnum)1);
            string text3 = eclientStorage.SaveDirectory((BeldaLor.RadioIDEnum)2);
            string text4 = eclientStorage.SaveDirectory((BeldaLor.RadioIDEnum)3);
            string text5 = eclientStorage.SaveDirectory((BeldaLor.RadioIDEnum)4);
            string text6 = eclientStorage.SaveDirectory((BeldaLor.RadioIDEnum)5);
            string text7 = eclientStorage.SaveDirectory((BeldaLor.RadioIDEnum)6);
            // The last-sent cache is assigned inside the call argument, so it updates even when
            // sending throws.
            if ((text != this.childCancel) | parentVersion) {
                this.ViewServer(848, this.childCancel = text);
            }
            if ((text2 != this.logCache) | parentVersion) {
                this.ViewServer(850, this.logCache = text2);
            }
            if ((text5 != this.generatorHeader) | parentVersion) {
                this.ViewServer(846, this.generatorHeader = text5);
            }
            if ((text6 != this.idHeader) | parentVersion) {
                this.ViewServer(12568, this.idHeader = text6);
            }
            if ((text3 != this.queryCount) | parentVersion) {
                // Radios 2 and 3 are sent through AddDomain with two ids each, and radio 6 goes
                // through OpenProject as a brightness value.
                this.AddDomain(854, 844, this.queryCount = text3);
            }
            if ((text4 != this.categoryCollection) | parentVersion) {
                this.AddDomain(726, 724, this.categoryCollection = text4);
            }
            if ((text7 != this.nextLock) | parentVersion) {
                this.OpenProject(this.nextLock = text7);
            }
        }
        /// <summary>
        /// Forces a full resend of every frequency.
        /// </summary>
        private void OpenCondition() {
            this.ExitStream(true);
        }
        public void fastProcess() {
        }
        private void AddDomain(int parentVersion, int propStoreLength, string keywordsMap) {
            string text = parentVersion.ToString("X").PadLeft(4, '0');
            string text2 = propStoreLength.ToString("X").PadLeft(4, '0');
            string[] array = keywordsMap.Split(new char[]
            {
                '.'
            });
            ushort num = Convert.ToUInt16((array[0].Length > 3) ? array[0].Substring(array[0].Length - 3) : array[0], 16);
            byte b = (array[0].Length > 3) ? System.Convert.ToByte(array[0].Substring(0, 1), 16) : (byte)0;
            byte b2 = (array.Length > 1) ? System.Convert.ToByte(array[1], 16) : (byte)0;
            if (b > 1 || (b == 1 && (int)num >= 1872)) {
                return;
            }
            if (b == 0 && (int)num < 512) {
                return;
            }
            // The first message carries (b<<8)|b2 as four decimal digits, for example "0261" for b
            // 1 and b2 5. The second carries num in decimal.
            this.DetachConnection(string.Format("2:NG3*:WIRELESS:COM:{0}:{1:D4}", text, (ushort)((int)b << 8 | (int)b2)));
            this.DetachConnection(string.Format("2:NG3*:FCU:COM:{0}:{1}", text2, num));
        }
        /// <summary>
        /// The integer part drops its first character and parses the rest as hex, and the fraction
        /// is padded or cut to two hex digits. For example, "118.5" with id 848 gives 0x18 = 24 and
        /// 0x50 = 80, so (24&lt;&lt;8)|80 = 6224 is sent with "0350". The ushort cast keeps only
        /// the low 16 bits, so an integer part above 0xFF loses its high bits.
        /// </summary>
        private void ViewServer(int parentVersion, string propStoreLength) {
            string text = parentVersion.ToString("X").PadLeft(4, '0');
            if (propStoreLength == null) {
                return;
            }
            string[] array = propStoreLength.Split(new char[]
            {
                '.'
            });
            ushort num = (ushort)Convert.ToInt32(array[0].Substring(1), 16);
            ushort num2 = 0;
            if (array.Length > 1) {
                if (array[1].Length == 1) {
                    array[1] = array[1] + "0";
                } else if (array[1].Length > 2) {
                    array[1] = array[1].Substring(0, 2);
                }
                num2 = (ushort)Convert.ToInt32(array[1], 16);
            }
            ushort num3 = (ushort)((int)num << 8 | (int)num2);
            string parentVersion2 = string.Format("2:NG3*:FCU:COM:{0}:{1}", text, num3);
            this.DetachConnection(parentVersion2);
        }
        /// <summary>
        /// Parses the text as hex and sends it in decimal; for example, "FF" sends 255. Parse
        /// errors are swallowed, and nothing is sent.
        /// </summary>
        private void OpenProject(string parentVersion) {
            try {
                string parentVersion2 = string.Format("2:NG3*:MCP:BACKLIGHTBRT:{0}", (ushort)Convert.ToInt32(parentVersion, 16));
                this.DetachConnection(parentVersion2);
            } catch {
            }
        }
        public void setLightTest(bool test) {
        }
        /// <summary>
        /// The three brightness entities send a press or release event. The FD knob entity writes a
        /// data message straight to the port, and only in direct mode.
        /// </summary>
        public void setGlobalGate(BeldaLor.GlobalEntityId globalEntity, bool value) {
            GlobalEntityEnum id = (GlobalEntityEnum)globalEntity.GetId();
            if (id == GlobalEntityEnum.GEE_MCP_ATC_BRIGHTNESS || id == GlobalEntityEnum.GEE_MCP_A_BRIGHTNESS || id == GlobalEntityEnum.GEE_MCP_B_BRIGHTNESS) {
                this.DetachConnection((value) ? "2:NG3*:EVENT:MCP_annunBRIGHT(64):Mouse(1, 0/0/191, b1, * click)" : "2:NG3*:EVENT:MCP_annunBRIGHT(64):Mouse(1, 0/0/191, b1, release)");
                return;
            }
            if (id == GlobalEntityEnum.GEE_MCP_FD_ENABLE_KNOB && this.direct) {
                this.write(((value) ? "33:PMDG_NG3_SDK_DATA:NG3_Data:2:71" : "33:PMDG_NG3_SDK_DATA:NG3_Data:1:71") + " ");
            }
        }
        /// <summary>
        /// Sends a gauge value only when it differs from the last value sent for that index. The
        /// first value for an index is always sent.
        /// </summary>
        public void BuildBitmap(int parentVersion, int propStoreLength) {
            if (!this.syncObjectID.ContainsKey(parentVersion) || this.syncObjectID[parentVersion] != propStoreLength) {
                this.syncObjectID[parentVersion] = propStoreLength;
                this.DetachConnection(string.Format("2:NG3*:DISPLAY:GAUGE:{0}:{1}", parentVersion, propStoreLength));
            }
        }
        /// <summary>
        /// Values are cut toward zero by the int cast. Speed maps -10..10 onto 0..945; for example,
        /// 0 gives (0.5)*945 = 472. Vertical speed maps 4000 to 730. Course and altitude go through
        /// the calibrator and use indexes 1 and 2.
        /// </summary>
        public void setGlobalGauge(BeldaLor.GlobalEntityId entity, double value) {
            if (!this.firstLine || !TreeNodeList.pathDisposed) {
                return;
            }
            switch ((GlobalEntityEnum)entity.id) {
            case GlobalEntityEnum.GEE_MCP_SPD_GAUGE_PERC:
                value = (0.5 + value / 20.0) * 945.0;
                this.BuildBitmap(3, (int)value);
                return;
            case GlobalEntityEnum.GEE_MCP_ALT_GAUGE_PERC:
            case GlobalEntityEnum.GEE_MCP_CRS_GAUGE:
                value = this.queryHandle.convert(value);
                this.BuildBitmap(((GlobalEntityEnum)entity.id == GlobalEntityEnum.GEE_MCP_CRS_GAUGE) ? 1 : 2, (int)value);
                return;
            case GlobalEntityEnum.GEE_MCP_VVI_GAUGE_PERC:
                value = 730.0 * value / 4000.0;
                this.BuildBitmap(4, (int)value);
                return;
            default:
                return;
            }
        }
        public void setGlobalGaugePower(BeldaLor.GlobalEntityId entity, bool hasPower, bool backLight) {
        }
        public string driver {
            get {
                return "NG3Comm";
            }
        }
        public void setGlobalOutput(BeldaLor.GlobalEntityId entity, double value) {
        }
        /// <summary>Keeps the indicator's state; the UCT bits sent to the MCP are built from these.</summary>
        public void setGlobalOutput(BeldaLor.GlobalEntityId globalEntity, CyvoTor.IndicatorState state) {
            this.parentQuery[(GlobalEntityEnum)globalEntity.GetId()] = state;
        }
        /// <summary>
        /// Appends the new text to the held remainder, splits on NUL, and handles every complete
        /// piece. The last piece is kept as the new remainder. For example, "A\0B\0C" handles A and
        /// B and keeps "C", while "A\0" handles A and keeps an empty remainder.
        /// </summary>
        private void ClearToolbox() {
            var readExisting = base.ReadExisting();
            this.outputMap = this.outputMap + readExisting;
            var array = this.outputMap.Split(new char[] { '\0' });
            for (var i = 0; i < array.Length - 1; i++) {
                this.ListOutline(array[i]);
            }
            this.outputMap = array.Last();
        }
        #endregion
        /// <summary>
        /// Handler for a prefixed message; it receives the text after the matched prefix.
        /// </summary>
        internal delegate void ContextEditor(string input);
    }
}
