/*
 * Drives two fixed serial panels and any number of serial boards for the host's global entities,
 * all through one shared instance. Host outputs arrive through the setGlobal* methods. Panel lamps
 * and gauge fields are written into each panel's persistent output frame, and every board gets the
 * same call through RebuildTextFile, which runs a small closure object on each OptionsInvoker.
 * Inputs go the other way: each connection's receive callback stores the latest payload, and
 * getGlobalInput asks the boards first, then the panel bitmaps. Each ControlEventArgs has a
 * background thread that sends its queue of frames, and fastProcess queues dirty panel frames.
 * process does the periodic work: it copies display state into the panels, tracks power, light
 * test and backlight changes, and lets each board run its timers.
 */
using System;
using System.Collections.Generic;
using CyvoTor;
using BeldaLor;
using ObdeTro;
using System.Text;
using System.Globalization;
using System.Threading;
using System.Linq;
using System.Windows.Forms;


namespace ZenreVio
{
    sealed class QueueType : IGlobalHardwareImplementor, IHardwareImplementor
    {
        /// <summary>
        /// Single shared instance, created on the first read of DisableActivity and returned by
        /// every later read.
        /// </summary>
        private static QueueType _instance;
        /// <summary>
        /// Starting minimum gap, in milliseconds, between accepted steps in InsertIcon. An idle
        /// input (0) resets the gap to this value, and each accepted step then lowers it by 50,
        /// down to 100.
        /// </summary>
        private static int handlerCount = 500;
        /// <summary>
        /// Set by SearchPane when a board connects, disconnects or reports a new node. fastProcess
        /// then rebuilds the tree under node and notifies the HAL.
        /// </summary>
        public bool nodeListDirty { get; set; }

        /// <summary>
        /// Tree returned by identification. SortIcon refills its children.
        /// </summary>
        private TreeNode node;
        /// <summary>
        /// Time of the last backlight broadcast. process repeats the broadcast once more than 5
        /// seconds have passed, even if nothing changed.
        /// </summary>
        private DateTime filterCollection;
        /// <summary>
        /// Main panel. Its output frame carries the numeric LCD fields, the standby gauge fields,
        /// lamp bits and backlight bits. Its input bitmap serves the lastKeywords table.
        /// </summary>
        private PathHelper _main;
        /// <summary>
        /// Second panel. It carries the position, heading and track characters, its own lamps
        /// (propStoreHandle) and the inputs listed in queryHeader.
        /// </summary>
        private PathHelper messageAvailable;
        /// <summary>
        /// Per-entity list of input bit numbers on the main panel. getGlobalInput returns the list
        /// index of the first active bit, and a -1 entry marks the index returned when none is
        /// active.
        /// </summary>
        private Dictionary<GlobalEntityEnum, int[]> lastKeywords;
        /// <summary>
        /// Same kind of table for the second panel. getGlobalInput checks it before lastKeywords.
        /// </summary>
        private Dictionary<GlobalEntityEnum, int[]> queryHeader;
        /// <summary>
        /// Main-panel lamp bit per entity, lit for any non-zero state. close clears every bit
        /// listed here.
        /// </summary>
        private Dictionary<GlobalEntityEnum, int> previousCancel;
        /// <summary>
        /// Lamp bits on the second panel, lit for any non-zero state.
        /// </summary>
        private Dictionary<GlobalEntityEnum, int> propStoreHandle;
        /// <summary>
        /// Second main-panel bit, used only when the entity also has a previousCancel bit.
        /// </summary>
        private Dictionary<GlobalEntityEnum, int> lockEnabled;
        /// <summary>
        /// Extra main-panel bit that is set together with previousCancel. It is used only when the
        /// entity also has a previousCancel bit.
        /// </summary>
        private Dictionary<GlobalEntityEnum, int> currentOptions;
        private ContextDictionary namesList;
        /// <summary>
        /// Acceleration state for each entity passed to InsertIcon. InsertIcon indexes this map
        /// without checking, so each such entity needs an entry.
        /// </summary>
        private Dictionary<GlobalEntityEnum, MethodInvoker> session;
        /// <summary>
        /// Last seen master power state. A change sends the mode frame to both panels.
        /// </summary>
        private bool pathCollection;
        /// <summary>
        /// Last backlight power state sent to the boards.
        /// </summary>
        private bool handlerID;
        /// <summary>
        /// Light-test request stored by setLightTest. process applies it only while master power is
        /// on.
        /// </summary>
        private bool syncObjectToken;
        /// <summary>
        /// Last light-test state actually sent to the boards, so InsertEditor is broadcast only
        /// when the combined state changes.
        /// </summary>
        private bool nameLength;
        /// <summary>
        /// CDU single-key type, read from bytes 6–9 of the main panel's last raw frame. Once it has
        /// been read, process writes it back into output bytes 6–9.
        /// </summary>
        private int? propStoreCollection;
        /// <summary>
        /// CDU repeat count, read from raw bytes 10–13 and echoed into output bytes 10–13.
        /// </summary>
        private int? versionAvailable;

        public static QueueType DisableActivity
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new QueueType();
                }
                return _instance;
            }
        }


        
        /// <summary>
        /// Boards keyed by their connection. The dictionary is also the lock object for changes to
        /// the set. RebuildTextFile copies the values under the lock and calls the boards outside
        /// it.
        /// </summary>
        private Dictionary<ContextDictionary.TemplateConverter, OptionsInvoker> manageriDevices = new Dictionary<ContextDictionary.TemplateConverter, OptionsInvoker>();

        /// <summary>
        /// Called for a new connection. It overwrites any entry stored for that connection, starts
        /// the board with LoadDrive, and subscribes SearchPane, so later connection or node changes
        /// mark the tree dirty.
        /// </summary>
        private void ViewMenuItem(ContextDictionary.TemplateConverter parentVersion)
        {
            lock (manageriDevices)
            {
                this.manageriDevices[parentVersion] = new OptionsInvoker();
                this.manageriDevices[parentVersion].LoadDrive(parentVersion);
                this.manageriDevices[parentVersion].keywordsCount += this.SearchPane;
            }
        }

	    /// <summary>
	    /// Removes the board for a connection and marks it disconnected. A connection with no entry
	    /// is ignored.
	    /// </summary>
	    private void Remove(ContextDictionary.TemplateConverter parentVersion)
        {
            lock (manageriDevices)
            {
                if (this.manageriDevices.ContainsKey(parentVersion))
                {
                    OptionsInvoker propStoreLength = manageriDevices[parentVersion];
                    manageriDevices.Remove(parentVersion);
                    // PublishConfig runs inside the lock after the entry is gone. When its change
                    // event marks the tree dirty, the rebuilt tree no longer lists this board.
                    propStoreLength.PublishConfig(parentVersion);
                }
            }
        }

        /// <summary>
        /// Reads one input for the host. Boards are asked first, in dictionary order, and the first
        /// non-null answer wins. The two panels are consulted only when no board answers. A null
        /// result means the entity is unknown here or no data has been received yet.
        /// </summary>
        public int? getGlobalInput(GlobalEntityId globalEntity)
        {
            GlobalEntityEnum propStoreLength = (GlobalEntityEnum)globalEntity.GetId();
            int? result = null;

            lock (this.manageriDevices)
            {
                foreach (OptionsInvoker invoker in this.manageriDevices.Values)
                {
                    // RegisterOptions can consume state: encoder steps are reset and fast-poll
                    // values are dequeued. Each call therefore reports a step or queued value only
                    // once.
                    result = invoker.RegisterOptions(propStoreLength);
                    if (result != null)
                    {
                        break;
                    }
                }
            }

            if (result != null)
            {
                // These two entities are stepped inputs. The board value (0 idle, 1 one way,
                // anything else the other way) goes through InsertIcon, which throttles and
                // accelerates it.
                if (propStoreLength == GlobalEntityEnum.DISCRETE_TCAS_ALT_INCREMENT || propStoreLength == GlobalEntityEnum.DISCRETE_RADIO_FREQ_INCREMENT)
                {
                    return InsertIcon(propStoreLength, (int)result);
                }

                if (propStoreLength == GlobalEntityEnum.DISCRETE_TMPY_TCAS_ALT_INCREMENT || propStoreLength == GlobalEntityEnum.DISCRETE_TMPY_RADIO_FREQ_INCREMENT)
                {
                    // The temporary variants use the same stepping scaled by 100000. For example,
                    // a fast step of -10 becomes -1000000.
                    return InsertIcon(propStoreLength, (int)result) * 100000;
                }

                return result;
            }

            // Panel lookups take lastKeywords as their lock.
            lock (this.lastKeywords)
            {
                int[] parentNames;
                PathHelper parentMessage;

                // These two values come straight from the last raw frame the main panel received.
                // They are read as big-endian 32-bit numbers and cached, so process can echo them
                // into the output frame.
                if (propStoreLength == GlobalEntityEnum.CDU_SINGLE_KEY_TYPE || propStoreLength == GlobalEntityEnum.CDU_SINGLE_KEY_REPEAT_COUNT)
                {
                    // No frame has been received yet, or the panel has disconnected, so there is
                    // no value.
                    if (_main.colorMap == null)
                    {
                        return null;
                    }
                    if (propStoreLength == GlobalEntityEnum.CDU_SINGLE_KEY_REPEAT_COUNT)
                    {
                        // Example: bytes 10–13 = 00 00 01 02 give 258.
                        this.versionAvailable = (_main.generatorInstance[10] << 24 |
                                _main.generatorInstance[11] << 16 |
                                _main.generatorInstance[12] << 8 |
                                _main.generatorInstance[13]);
                        return this.versionAvailable;
                    }
                    else
                    {
                        this.propStoreCollection = (_main.generatorInstance[6] << 24 |
                                _main.generatorInstance[7] << 16 |
                                _main.generatorInstance[8] << 8 |
                                _main.generatorInstance[9]);
                        return this.propStoreCollection;
                    }
                }

                // The second panel's table is checked first, so an entity listed in both tables
                // reads from the second panel.
                if (this.queryHeader.ContainsKey(propStoreLength))
                {
                    parentMessage = this.messageAvailable;
                    parentNames = this.queryHeader[propStoreLength];
                }
                else if (this.lastKeywords.ContainsKey(propStoreLength))
                {
                    parentMessage = this._main;
                    parentNames = this.lastKeywords[propStoreLength];
                }
                else
                {
                    return null;
                }

                // colorMap is null until the panel's first frame and again after a disconnect.
                if (parentMessage.colorMap == null)
                {
                    return null;
                }

                // Index of the -1 entry, returned when no listed bit is active; if there are
                // several, the last one wins. For {-1, 12, 13}: bit 12 active gives 1, bit 13
                // active gives 2, and neither gives 0.
                int? activePath = null;
                for (int namesHandle = 0; namesHandle < parentNames.Length; namesHandle++)
                {
                    if (parentNames[namesHandle] == -1)
                    {
                        activePath = namesHandle;
                        continue;
                    }
                    // TestPane is active-low: a cleared bit counts as pressed. The first active
                    // bit in list order decides the result.
                    if (parentMessage.TestPane(parentNames[namesHandle]))
                    {
                        return namesHandle;
                    }
                }
                return activePath;
            }
        }

	/// <summary>
	/// Turns a raw step into a throttled, accelerated step using the entity's MethodInvoker. That
	/// object holds when the current run began (parentVersion), when the last step was accepted
	/// (propStoreLength) and the minimum gap in ms (keywordsMap). A step inside the gap returns 0.
	/// Once the run has lasted more than 5 s a step is worth 10, and after more than 10 s it is
	/// worth 100. Input 1 gives a positive result; any other non-zero input gives a negative one.
	/// </summary>
	private int InsertIcon(GlobalEntityEnum parentVersion, int propStoreLength)
	{
		// Idle input ends the run, so the next movement starts slowly with the gap reset to
		// handlerCount (500 ms).
		if (propStoreLength == 0)
		{
			session[parentVersion].propStoreLength = session[parentVersion].parentVersion = DateTime.MinValue;
			session[parentVersion].keywordsMap = handlerCount;
			return propStoreLength;
		}

		// Throttle example: with the last step at t and a gap of 450 ms, a step at t+300 ms
		// returns 0 and leaves the gap unchanged.
		if (DateTime.Compare(DateTime.Now, session[parentVersion].propStoreLength.AddMilliseconds(session[parentVersion].keywordsMap)) < 0)
		{
			return 0;
		}

		// The first accepted step of a run records the run's start time.
		if (session[parentVersion].parentVersion == DateTime.MinValue)
		{
			session[parentVersion].parentVersion = DateTime.Now;
		}

		// The direction is taken before the input variable is reused as the step size.
		bool namesHandle = propStoreLength == 1;
		propStoreLength = 1;

		// The rows are checked in order, so the 10-second row wins over the 5-second row. A run
		// started 7 s ago gives 10; one started 12 s ago gives 100.
		int[][] activePath = new int[][]
				{
					new int[]{ 10, 100 },
					new int[]{ 5, 10 },
				};

		foreach (int[] stat in activePath)
		{
			if (DateTime.Compare(DateTime.Now, session[parentVersion].parentVersion.AddSeconds(stat[0])) > 0)
			{
				propStoreLength = stat[1];
				break;
			}
		}

		this.session[parentVersion].propStoreLength = DateTime.Now;
		// Each accepted step lowers the gap by 50 ms, with a floor of 100: 500, 450, … 150, 100.
		// After that each step computes 50, which is raised back to 100.
		int delta = this.session[parentVersion].keywordsMap -= 50;
		if (delta < 100)
		{
			this.session[parentVersion].keywordsMap = 100;
		}

		if (!namesHandle)
		{
			return -propStoreLength;
		}

		return propStoreLength;
	}

	/// <summary>
	/// Sets one annunciator on the fixed panels and on every connected board. For the main panel,
	/// previousCancel and currentOptions light on any non-zero state, while lockEnabled lights only
	/// on IndicatorState.BRIGHT. This lets a light with two bits show a dimmed and a full state.
	/// </summary>
	public void setGlobalOutput(GlobalEntityId globalEntity, IndicatorState state)
        {
            // A closure object carries the entity and state into the per-board call that
            // RebuildTextFile makes.
            DomainHelper dataAvailable = new DomainHelper();
            dataAvailable.propStoreLength = state;
            dataAvailable.parentVersion = (GlobalEntityEnum)globalEntity.GetId();
            // Only mapped entities have panel lamps. Unmapped entities still reach the boards
            // below.
            if (this.previousCancel.ContainsKey(dataAvailable.parentVersion))
            {
                _main.SearchEditor(this.previousCancel[dataAvailable.parentVersion], (uint)dataAvailable.propStoreLength != 0);
                if (this.lockEnabled.ContainsKey(dataAvailable.parentVersion))
                {
                    _main.SearchEditor(this.lockEnabled[dataAvailable.parentVersion], dataAvailable.propStoreLength == IndicatorState.BRIGHT);
                }
                if (this.currentOptions.ContainsKey(dataAvailable.parentVersion))
                {
                    _main.SearchEditor(this.currentOptions[dataAvailable.parentVersion], (uint)dataAvailable.propStoreLength != 0);
                }
                // SearchEditor does not set the dirty flag, so the frame is marked here and the
                // next fastProcess queues it.
                _main.RebuildDockingPane();
            }
            if (this.propStoreHandle.ContainsKey(dataAvailable.parentVersion))
            {
                messageAvailable.SearchEditor(this.propStoreHandle[dataAvailable.parentVersion], (uint)dataAvailable.propStoreLength != 0);
                messageAvailable.RebuildDockingPane();
            }
            // Each board sets its output bit for the entity through DisposeMenuItem(entity, state
            // != 0). A board skips entities it has no definition for and nodes it has not seen.
            RebuildTextFile(dataAvailable.FormatContext);
        }

        /// <summary>
        /// Numeric outputs go only to the boards. They are rounded to an integer and shown on
        /// segment or text displays through DisposeMenuItem(entity, int).
        /// </summary>
        public void setGlobalOutput(GlobalEntityId globalEntity, double value)
        {
            FunctionTable parentVersion = new FunctionTable();
            parentVersion.propStoreLength = value;
            parentVersion.parentVersion = (GlobalEntityEnum)globalEntity.GetId();
            this.RebuildTextFile(parentVersion.FormatContext);
        }

        /// <summary>
        /// Gate values go only to the boards, through CloseMenuItem. That method handles a few
        /// entities specially before setting the plain output bit.
        /// </summary>
        public void setGlobalGate(GlobalEntityId globalEntity, bool value)
        {
            FunctionFactory parentVersion = new FunctionFactory();
            parentVersion.propStoreLength = value;
            parentVersion.parentVersion = (GlobalEntityEnum)globalEntity.GetId();
            RebuildTextFile(parentVersion.FormatContext);
        }

        /// <summary>
        /// Rebuilds the hardware tree: a label for each connected panel, then one subtree per board
        /// from its EnableBuilder.
        /// </summary>
        private void SortIcon()
        {
            TreeNode[] parentVersion = new TreeNode[0];
            // The flag is cleared before the snapshot, so a change reported during the rebuild
            // sets it again and causes another rebuild.
            this.nodeListDirty = false;

            lock (manageriDevices)
            {
                // The subtrees are built while the dictionary lock is held, and each EnableBuilder
                // also takes that board's queryHandle lock.
                parentVersion = manageriDevices.Values.Select((QueueType.OptionsInvoker device) => device.EnableBuilder).ToArray<TreeNode>();
            }

            node.Nodes.Clear();
            // parentNames is each panel's connected flag.
            if (_main.parentNames)
            {
                node.Nodes.Add(Resources.RUN);
            }
            if (messageAvailable.parentNames)
            {
                node.Nodes.Add(Resources.CMS);
            }
            node.Nodes.AddRange(parentVersion);
        }

        public TreeNode identification()
        {
            return node;
        }

        /// <summary>
        /// Lazy sequence: the panel flags and board count are read when it is enumerated, not when
        /// it is called. With both panels connected and 2 boards it yields three lines, the last
        /// made from CONTEXT + 2 + PORTS.
        /// </summary>
        public IEnumerable<string> buildHardwareList()
        {
            if (this._main.parentNames)
            {
                yield return Resources.RUN;
            }
            if (this.messageAvailable.parentNames)
            {
                yield return Resources.CMS;
            }
            int sessionCount = 0;
            lock (this.manageriDevices)
            {
                sessionCount = this.manageriDevices.Values.Count;
            }
            if (sessionCount > 0)
            {
                yield return Resources.CONTEXT + sessionCount + Resources.PORTS;
            }
        }

	public bool hardwareReady()
        {
            return true;
        }

        public void setIndicatorIntensities(Dictionary<IndicatorColor, int[]> indicatorIntensities)
        {
        }

        /// <summary>
        /// Boards get UnregisterAddin(!mode), which sends command 4 with argument 1 when mode is
        /// true and argument 0 when it is false. Both panels get an immediate frame chosen by
        /// !mode.
        /// </summary>
        public void setDimMode(bool mode)
        {
            PaneProvider activeMethod = new PaneProvider();
            activeMethod.parentVersion = mode;

            this.RebuildTextFile(activeMethod.AttachTemplate);
            this._main.UnregisterAddin(!activeMethod.parentVersion);
            this.messageAvailable.UnregisterAddin(!activeMethod.parentVersion);
        }

        public void setPowerEnable(HardwareAddress address, bool power, bool backLight)
        {
        }

        /// <summary>
        /// Only stores the request. process applies it on its next run, combined with master power.
        /// </summary>
        public void setLightTest(bool test)
        {
            this.syncObjectToken = test;
        }

        /// <summary>
        /// Shutdown. It clears every lamp bit on both panels and sends each panel frame at once
        /// with Print, bypassing the queue and the dirty flag. Then each board switches off its
        /// outputs.
        /// </summary>
        public void close()
        {
            foreach (int namesHandle2 in this.previousCancel.Values)
            {
                this._main.SearchEditor(namesHandle2, false);
            }
            foreach (int generatorAvailable2 in this.lockEnabled.Values)
            {
                this._main.SearchEditor(generatorAvailable2, false);
            }
            foreach (int propStoreLength in this.currentOptions.Values)
            {
                this._main.SearchEditor(propStoreLength, false);
            }
            foreach (int propStoreLength2 in this.propStoreHandle.Values)
            {
                this.messageAvailable.SearchEditor(propStoreLength2, false);
            }

            // Print sends from the calling thread. It needs only a stored connection, not the
            // connected flag that DetachMethod checks.
            this._main.Print(this._main.keywordsMap);
            this.messageAvailable.Print(this.messageAvailable.keywordsMap);

            lock (this.manageriDevices)
            {
                // A copy of the values is iterated. Each board's FormatProject queues an off frame
                // for every output whose node it has seen.
                this.manageriDevices.Values.ToList<OptionsInvoker>().ForEach(delegate (OptionsInvoker device)
                {
                    device.FormatProject();
                });
            }
        }

        /// <summary>
        /// Flush step. It queues each dirty panel frame and each board's own persistent frame, then
        /// rebuilds the tree if a board change was reported since the last rebuild.
        /// </summary>
        public void fastProcess()
        {
            this._main.SavePackage();
            this.messageAvailable.SavePackage();
            this.RebuildTextFile(delegate (OptionsInvoker allDevices)
            {
                allDevices.SavePackage();
            });
            if (this.nodeListDirty)
            {
                this.SortIcon();
                // The HAL is notified after the tree has been rebuilt, so it sees the new list.
                Hal.instance.notifyHardwareChanged();
            }
        }

        /// <summary>
        /// Periodic update. Master power and light test are handled first because they send control
        /// frames. LCD, standby backlight and position display values are then written into the
        /// panel frames, which become dirty only when a byte changes. Backlight power is
        /// rebroadcast on change or every 5 s, and each board runs its timers last.
        /// </summary>
        public void process()
        {
            PartitionEditor parentVersion = new PartitionEditor();
            LCDContent content = PathTree.EditClient.electrical.electricPanel.lcd.content;
            // Five numeric LCD fields, read in the order 0, 3, 4, 5, 2. A value of -1 is treated
            // as blank below.
            int namesHandle = content.getNumerical(0, false);
            int generatorAvailable = content.getNumerical(3, false);
            int propStoreLength = content.getNumerical(4, false);
            int parentNames = content.getNumerical(5, false);
            int propStoreCollection = content.getNumerical(2, false);
            bool flag = PathTree.EditClient.electrical.masterPower;

            // Mode frames are sent only when master power changes.
            if (flag != this.pathCollection)
            {
                this.pathCollection = flag;
                this._main.OrderServer(flag);
                this.messageAvailable.OrderServer(flag);
            }

            // Light test is shown only while master power is on. The boards are told only when the
            // combined state changes.
            parentVersion.parentVersion = (this.syncObjectToken && this.pathCollection);
            if (parentVersion.parentVersion != this.nameLength)
            {
                this.nameLength = parentVersion.parentVersion;
                this.RebuildTextFile(parentVersion.AttachTemplate);
            }

            // Blank flags for output byte 57: field 0 sets 4, field 3 sets 8, field 4 sets 16,
            // field 5 sets 32 and field 2 sets 64. Each blank field is then sent as 0. For
            // example, fields 0 and 2 blank give 4 | 64 = 68.
            byte b = 0;
            if (namesHandle == -1)
            {
                b = (byte)(b | 4);
                namesHandle = 0;
            }
            if (generatorAvailable == -1)
            {
                b = (byte)(b | 8);
                generatorAvailable = 0;
            }
            if (propStoreLength == -1)
            {
                b = (byte)(b | 16);
                propStoreLength = 0;
            }
            if (parentNames == -1)
            {
                b = (byte)(b | 32);
                parentNames = 0;
            }
            if (propStoreCollection == -1)
            {
                b = (byte)(b | 64);
                propStoreCollection = 0;
            }
            // Only field 0 is sent as an absolute value. It is then cast to one byte, which keeps
            // only the low 8 bits.
            if (namesHandle < 0)
            {
                namesHandle = -namesHandle;
            }
            // The dashed pressurization display adds the two low bits to the same flag byte.
            if (PathTree.EditClient.pneumatic.pressurization.displayDashed)
            {
                b = (byte)(b | 3);
            }

            // Main-panel layout used here: 57 flags; 15 and 16 one byte each; 17, 19 and 21 two
            // bytes each, big-endian; 6 and 10 four bytes each; 56 backlight bits.
            this._main.SelectClient(57, b);
            this._main.SelectClient(15, (byte)namesHandle);
            this._main.SelectClient(16, (byte)generatorAvailable);
            this._main.SelectClient(17, (ushort)propStoreLength);
            this._main.SelectClient(19, (ushort)parentNames);
            this._main.SelectClient(21, (ushort)propStoreCollection);
            // The CDU values are echoed only after getGlobalInput has read them at least once.
            if (this.propStoreCollection != null)
            {
                this._main.SelectClient(6, (int)this.propStoreCollection);
            }
            if (this.versionAvailable != null)
            {
                this._main.SelectClient(10, (int)this.versionAvailable);
            }
            // Each of the six backlight gates sets one bit, from 1 for the first gate to 32 for
            // the last. The byte goes to offset 56.
            byte backLight = IOGate.byEntity(StubDesigner.DisableDisk(GlobalEntityEnum.GAUGE_FUEL_BACKLIGHT)).getState() ? ((byte)1) : ((byte)0);
            backLight |= (byte)(IOGate.byEntity(StubDesigner.DisableDisk(GlobalEntityEnum.GAUGE_BALIN_BACKLIGHT)).getState() ? 2 : 0);
            backLight |= (byte)(IOGate.byEntity(StubDesigner.DisableDisk(GlobalEntityEnum.GAUGE_STANDBY_ATT_BACKLIGHT)).getState() ? 4 : 0);
            backLight |= (byte)(IOGate.byEntity(StubDesigner.DisableDisk(GlobalEntityEnum.GAUGE_STANDBY_ASI_BACKLIGHT)).getState() ? 8 : 0);
            backLight |= (byte)(IOGate.byEntity(StubDesigner.DisableDisk(GlobalEntityEnum.GAUGE_STANDBY_ALT_BACKLIGHT)).getState() ? 16 : 0);
            backLight |= (byte)(IOGate.byEntity(StubDesigner.DisableDisk(GlobalEntityEnum.GAUGE_STANDBY_VSI_BACKLIGHT)).getState() ? 32 : 0);
            this._main.SelectClient(56, backLight);

            // The display is switched to straight mode before its text is read.
            PathTree.EditClient.navigation.adirs.straightDisplayMode = true;
            string value = PathTree.EditClient.navigation.adirs.display.content.content(14, 1).FirstOrDefault<string>();
            if (value == null)
            {
                // No text gives 14 spaces, which produce zero lead bytes and zero values below.
                value = "".PadLeft(14);
            }
            // The 14 characters split into two 7-character halves. The first character of each
            // half selects its lead byte.
            string text2 = value.Substring(0, 7);
            string text3 = value.Substring(7);
            byte[] array;
            byte b2;
            switch (text2[0])
            {
                case 'N':
                    array = new byte[] { 0x4E }; // N
                    break;
                case 'S':
                    array = new byte[] { 0x53 }; // S
                    break;
                case 'H':
                case ' ':
                    array = new byte[] { 0 };
                    break;
                default:
                    array = new byte[] { 0 };
                    // An unexpected first character sets the lead byte to 0 and puts the ERROR3
                    // resource text in front of the half.
                    text2 = text2.Insert(0, Resources.ERROR3);
                    break;
            }

            switch (text3[0])
            {
                case 'E':
                    b2 = 0x45; // E
                    break;
                case 'W':
                    b2 = 0x57; // W
                    break;
                case ' ':
                    b2 = 0;
                    break;
                default:
                    b2 = 0;
                    text3 = text3.Insert(0, Resources.ERROR3);
                    break;
            }

            // A half starting with the HEADING resource text gets lead byte 1 instead.
            if (text2.StartsWith(Resources.HEADING))
            {
                array[(int)0] = 1;
            }

            if (text3.StartsWith(Resources.HEADING))
            {
                b2 = 1;
            }

            // The first character is dropped and the TENTHSIGN text removed before parsing. If
            // TENTHSIGN does not occur, "N045123" leaves "045123", which is sent as 45123.
            // Remaining text that is not an unsigned number makes uint.Parse throw.
            text2 = text2.Substring(1).Replace(Resources.TENTHSIGN, "").Trim();
            text3 = text3.Substring(1).Replace(Resources.TENTHSIGN, "").Trim();

            var latitudeMinutes = (uint)(text2.Length > 0 ? uint.Parse(text2) : 0);
            var longitudeMinutes = (uint)(text3.Length > 0 ? uint.Parse(text3) : 0);

            // Second-panel layout: lead bytes at 6 and 11, and the two values at 7–10 and 12–15 as
            // big-endian unsigned 32-bit numbers.
            this.messageAvailable.SelectClient(6, array[0]);
            this.messageAvailable.SelectClient(7, latitudeMinutes);
            this.messageAvailable.SelectClient(0x0B, b2);
            this.messageAvailable.SelectClient(0x0C, longitudeMinutes);
            // The first two display lines; a missing line is an empty string. After the TENTHSIGN
            // text is removed they are padded to 6 and 7 characters.
            string[] array2 = PathTree.EditClient.navigation.adirs.display.content.lines.FirstOrDefault<string[]>();
            string value2 = (array2 != null && array2.Count<string>() != 0) ? array2[0] : "";
            string value3 = (array2 != null && array2.Count<string>() >= 2) ? array2[1] : "";
            value2 = value2.Replace(Resources.TENTHSIGN, "").PadLeft(6);
            value3 = value3.Replace(Resources.TENTHSIGN, "").PadLeft(7);
            // When ActionConverter.DisableDisk returns true for the text and the degree-sign
            // resource, the field is replaced by the matching blank resource text.
            if (ActionConverter.DisableDisk(value2, Resources.DEGREESIGN))
            {
                value2 = Resources.BLANKHEADING;
            }
            if (ActionConverter.DisableDisk(value3, Resources.DEGREESIGN_TRACK))
            {
                value3 = Resources.BLANKTRACK;
            }

            // Each character is sent as its char code cut to one byte: heading at 35–40, track at
            // 41–47.
            for (int i = 0; i < 6; i++)
            {
                this.messageAvailable.SelectClient(35 + i, (byte)value2[i]);
            }

            for (int j = 0; j < 7; j++)
            {
                this.messageAvailable.SelectClient(41 + j, (byte)value3[j]);
            }

            bool backLight2 = PathTree.EditClient.electrical.backlightPower;
            // Backlight state is resent to the boards on every change and at least every 5 s.
            if (backLight2 != this.handlerID || DateTime.Now.Subtract(this.filterCollection).TotalSeconds > 5.0)
            {
                this.handlerID = backLight2;
                this.InsertXmlFile(backLight2);
            }

            // Runs each board's timed work: reinit, restore after light test, blinking and
            // light-test patterns. This loop reads the dictionary without taking its lock.
            foreach (OptionsInvoker invoker in this.manageriDevices.Values)
            {
                invoker.PublishMenuItem();
            }

        }

        /// <summary>
        /// Standby gauge values go first to every board through CleanComponent, which skips
        /// repeats. Then the matching main-panel field is written in fixed point. For example,
        /// 250.5 knots becomes 2505 at offset 23, an attitude of 4500 is clamped to 4000 and sent
        /// as 400, and a vertical speed of -12.34 becomes -123.
        /// </summary>
        public void setGlobalGauge(GlobalEntityId globalEntity, double value)
        {
            LineCollection utilInstance = new LineCollection();
            utilInstance.propStoreLength = value;
            utilInstance.parentVersion = (GlobalEntityEnum)globalEntity.GetId();
            this.RebuildTextFile(utilInstance.FormatContext);
            switch (utilInstance.parentVersion)
            {
                case GlobalEntityEnum.GAUGE_STANDBY_ASI_KNOTS:
                    this._main.SelectClient(23, (ushort)(utilInstance.propStoreLength * 10.0));
                    return;
                case GlobalEntityEnum.GAUGE_STANDBY_HORIZON_ATT_DEG:
                    // Attitude is clamped to ±4000 before the divide by 10, so the result fits in
                    // a short.
                    if (utilInstance.propStoreLength < -4000.0)
                    {
                        utilInstance.propStoreLength = -4000.0;
                    }
                    else if (utilInstance.propStoreLength > 4000.0)
                    {
                        utilInstance.propStoreLength = 4000.0;
                    }
                    this._main.SelectClient(25, (short)(utilInstance.propStoreLength / 10.0));
                    return;
                case GlobalEntityEnum.GAUGE_STANDBY_HORIZON_HEADING:
                    // Negative headings become 0 because the field is unsigned.
                    if (utilInstance.propStoreLength < 0.0)
                    {
                        utilInstance.propStoreLength = 0.0;
                    }
                    this._main.SelectClient(27, (ushort)(utilInstance.propStoreLength * 10.0));
                    return;
                case GlobalEntityEnum.GAUGE_STANDBY_HORIZON_TERRAIN_PX:
                    this._main.SelectClient(29, (ushort)(utilInstance.propStoreLength * 100.0));
                    return;
                case GlobalEntityEnum.GAUGE_STANDBY_HORIZON_CHEVRON_PCT:
                    this._main.SelectClient(31, (ushort)(utilInstance.propStoreLength * 10.0));
                    return;
                case GlobalEntityEnum.GAUGE_STANDBY_HORIZON_BALL_PCT:
                    this._main.SelectClient(33, (ushort)(utilInstance.propStoreLength * 10.0));
                    return;
                case GlobalEntityEnum.GAUGE_STANDBY_ALT_FT:
                    this._main.SelectClient(35, (ushort)utilInstance.propStoreLength);
                    return;
                case GlobalEntityEnum.GAUGE_STANDBY_VSI_100FPM:
                    this._main.SelectClient(37, (short)Math.Round(utilInstance.propStoreLength * 10.0));
                    return;
                case GlobalEntityEnum.GAUGE_STANDBY_VSI_GAUGE_PCT:
                    this._main.SelectClient(39, (byte)utilInstance.propStoreLength);
                    return;
                case GlobalEntityEnum.NAVIGATION_ADIRS_ADIRU_IR_TRACK_MINUTE:
                    // Track minutes go to the second panel at 16–17, scaled by 1000; for example,
                    // 12.345 becomes 12345.
                    this.messageAvailable.SelectClient(16, (ushort)(utilInstance.propStoreLength * 1000.0));
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Broadcasts backlight on (0xFF) or off (0) to every board as command 3. The same byte
        /// goes to offset 18 of the second panel, which is marked dirty. The time is stored for the
        /// 5-second repeat.
        /// </summary>
        private void InsertXmlFile(bool parentVersion)
        {
            IconLayout clientLayout = new IconLayout();
            IconLayout namesAvailable = clientLayout;
            byte v;

            if (!parentVersion)
            {
                v = 0;
            }
            else
            {
                v = 0xFF;
            }
            namesAvailable.parentVersion = v;
            // ToList copies the values before the per-board calls. The dictionary lock is not
            // taken here.
            manageriDevices.Values.ToList<OptionsInvoker>().ForEach(new Action<OptionsInvoker>(clientLayout.AttachTemplate));
            this.messageAvailable.SelectClient(18, clientLayout.parentVersion);
            this.messageAvailable.managerLength = true;
            this.filterCollection = DateTime.Now;
        }

        /// <summary>
        /// Returns the boards that have seen any of the given node ids on the given board. The test
        /// is a closure pair (SymbolTree, QueueQueue) run by Where.
        /// </summary>
        private IEnumerable<OptionsInvoker> CloneServer(byte parentVersion, params byte[] propStoreLength)
        {
            SymbolTree namesInitialized = new SymbolTree();
            namesInitialized.propStoreLength = parentVersion;
            namesInitialized.parentVersion = propStoreLength;
            lock (this.manageriDevices)
            {
                return this.manageriDevices.Values.Where<OptionsInvoker>(namesInitialized.FormatContext);
            }
        }

        /// <summary>
        /// Runs one action on every board. The board list is copied under the lock and the actions
        /// run outside it, so a board's own locks and queue work never nest inside the dictionary
        /// lock. A board added or removed meanwhile is missed, or called one last time.
        /// </summary>
        private void RebuildTextFile(ActionStack parentVersion)
        {
            OptionsInvoker[] pathDisposed;
            lock (this.manageriDevices)
            {
                pathDisposed = this.manageriDevices.Values.ToArray<OptionsInvoker>();
            }
            OptionsInvoker[] array = pathDisposed;
            for (int i = 0; i < array.Length; i++)
            {
                OptionsInvoker obj = array[i];
                parentVersion(obj);
            }
        }

        /// <summary>
        /// Gauge power goes only to the boards, and only display brightness reacts to it (see
        /// ChangePage).
        /// </summary>
        public void setGlobalGaugePower(GlobalEntityId entity, bool hasPower, bool backLight)
        {
            OptionsSet childSession = new OptionsSet();
            childSession.parentVersion = entity;
            childSession.propStoreLength = hasPower;
            childSession.keywordsMap = backLight;
            RebuildTextFile(childSession.DetachPciture);
        }

        public string driver
        {
            get
            {
                return Resources.SERDRIVER_PROSIMSERIALDRIVER;
            }
        }

        /// <summary>
        /// Handler for the boards' change event. It only sets the flag; the rebuild happens in
        /// fastProcess.
        /// </summary>
        private void SearchPane()
        {
            this.nodeListDirty = true;
        }

        /// <summary>
        /// Per-board action used by RebuildTextFile. The closure classes at the end of QueueType
        /// supply its targets.
        /// </summary>
        private delegate void ActionStack(OptionsInvoker device);
        /// <summary>
        /// Base for one serial connection, either a panel or a board. It owns a persistent output
        /// frame (keywordsMap), a queue of frames to send and a background thread that sends them.
        /// DetachWindow builds frames with a two-byte 0xAA start and a two-byte 0x55 end; Print
        /// adds the prefix byte and writes to the connection.
        /// </summary>
        internal class ControlEventArgs
        {
            /// <summary>
            /// Name used in log messages and in the sender thread's name.
            /// </summary>
            private string parentVersion;
            private Thread propStoreLength;
            /// <summary>
            /// Persistent output frame. Writers set managerLength, and SavePackage queues the
            /// frame.
            /// </summary>
            internal byte[] keywordsMap;
            /// <summary>
            /// Connection stored by LoadDrive. Print sends nothing while it is null.
            /// </summary>
            internal ContextDictionary.TemplateConverter activePath;
            /// <summary>
            /// Dirty flag for keywordsMap, cleared by SavePackage.
            /// </summary>
            internal bool managerLength;
            /// <summary>
            /// Connected flag: set by LoadDrive and cleared by PublishConfig. DetachMethod drops
            /// frames while it is false.
            /// </summary>
            internal bool parentNames;
            /// <summary>
            /// Byte put in front of every frame sent.
            /// </summary>
            private byte childSession;
            private int activeMessage;
            /// <summary>
            /// Length of every frame that DetachWindow builds.
            /// </summary>
            private int messageHandle;
            /// <summary>
            /// Auto-reset signal that wakes the sender thread when a frame is queued.
            /// </summary>
            private EventWaitHandle dataAvailable = new EventWaitHandle(false, EventResetMode.AutoReset);
            /// <summary>
            /// Time the board started its init sequence. OptionsInvoker checks it for the 10-second
            /// reinit.
            /// </summary>
            internal DateTime generatorAvailable = DateTime.MinValue;
            private byte[] namesAvailable = new byte[256];
            private List<byte> namesInitialized = new List<byte>();
            /// <summary>
            /// Frames waiting to be sent. A null entry means a pause.
            /// </summary>
            private Queue<byte[]> pathDisposed = new Queue<byte[]>();

            /// <summary>
            /// Arguments: the name, the frame length, a stored value and the prefix byte. The
            /// sender thread starts here as a background thread, so it does not keep the process
            /// alive, and it loops for the life of the object.
            /// </summary>
            internal ControlEventArgs(string parentVersion, int propStoreLength, int keywordsMap, int dataAvailable)
            {
                this.parentVersion = parentVersion;
                this.activeMessage = keywordsMap;
                this.messageHandle = propStoreLength;
                this.childSession = (byte)dataAvailable;
                this.keywordsMap = this.DetachWindow();
                this.propStoreLength = new Thread(new ThreadStart(this.PrintDirectory));
                this.propStoreLength.Name = Resources.SERIAL_THREAD_PREFIX + parentVersion + Resources.SERIAL_THREAD_SUFFIX;
                this.propStoreLength.IsBackground = true;
                this.propStoreLength.Start();
            }

            /// <summary>
            /// Raised by ChangeStore on connect, disconnect and new nodes. QueueType uses it to
            /// mark the tree dirty.
            /// </summary>
            public event QueueType.ControlEventArgs.ProjectSet keywordsCount;

            internal void ChangeStore()
            {
                if (this.keywordsCount != null)
                {
                    this.keywordsCount();
                }
            }
            /// <summary>
            /// Sender loop. With nothing queued it waits up to 100 ms for the signal, then takes at
            /// most one entry per pass. A sent frame is followed by a 1 ms sleep; a null entry
            /// gives a 25 ms sleep instead, so queued nulls space out the frames around them.
            /// </summary>
            private void PrintDirectory()
            {
                while (true)
                {
                    bool flag = false;
                    int num = 0;
                    Queue<byte[]> obj;
                    lock (this.pathDisposed)
                    {
                        num = ((this.pathDisposed.Count == 0) ? 100 : 0);
                    }
                    if (num > 0)
                    {
                        bool flag2 = this.dataAvailable.WaitOne(num);
                    }
                    byte[] array = null;
                    obj = this.pathDisposed;
                    lock (obj)
                    {
                        if (this.pathDisposed.Count > 0)
                        {
                            array = this.pathDisposed.Dequeue();
                            if (array == null)
                            {
                                flag = true;
                            }
                        }
                    }
                    if (array != null)
                    {
                        this.Print(array);
                    }
                    if (flag)
                    {
                        Thread.Sleep(25);
                    }
                    else
                    {
                        Thread.Sleep(1);
                    }
                }
            }
            /// <summary>
            /// New frame: bytes 0–1 are 0xAA, the last two bytes are 0x55, and the rest are zero.
            /// For a 32-byte board frame the payload is bytes 2–29. The frame length must be at
            /// least 4.
            /// </summary>
            internal byte[] DetachWindow()
            {
                byte[] result = new byte[messageHandle];
                result[0] = (result[1] = 0xAA);
                result[messageHandle - 2] = (result[messageHandle - 1] = 0x55);
                return result;
            }
            public virtual void FormatProject()
            {
            }
            /// <summary>
            /// Queues a frame for the sender thread. Frames are dropped while not connected. The
            /// array itself is queued, so any change made to it before it is sent is sent as well.
            /// </summary>
            internal void DetachMethod(byte[] parentVersion)
            {
                if (!this.parentNames)
                {
                    return;
                }
                lock (this.pathDisposed)
                {
                    this.pathDisposed.Enqueue(parentVersion);
                }
                this.dataAvailable.Set();
            }
            /// <summary>
            /// Queues a pause (a null entry) of about 25 ms.
            /// </summary>
            internal void CloneAssistant()
            {
                this.DetachMethod(null);
            }
            /// <summary>
            /// Queues the persistent frame once after a change. The three command bytes at 2–4 are
            /// written and the dirty flag cleared under the frame lock, so a write after this point
            /// marks the frame dirty again.
            /// </summary>
            internal void SavePackage()
            {
                if (this.managerLength)
                {
                    lock (this.keywordsMap)
                    {
                        this.keywordsMap[2] = 78;
                        this.keywordsMap[3] = 82;
                        this.keywordsMap[4] = 77;
                        this.managerLength = false;
                        this.DetachMethod(this.keywordsMap);
                    }
                    this.dataAvailable.Set();
                }
            }
            /// <summary>
            /// Stores the connection, registers ConnectCommand for received frames and marks the
            /// object connected. It then runs the subclass init (UpdateSymbol), notifies the HAL
            /// and raises the change event. An exception is logged and skips the remaining steps.
            /// </summary>
            public virtual void LoadDrive(ContextDictionary.TemplateConverter parentVersion)
            {
                try
                {
                    this.activePath = parentVersion;
                    Log.log(Resources.SER, Resources.CONNECTMSG + this.parentVersion, false);
                    // ConnectCommand is bound as a virtual call, so subclasses receive frames
                    // through their override.
                    parentVersion.CheckActivator(new ContextDictionary.TemplateConverter.ToolboxInvoker(this.ConnectCommand));
                    // Set after the callback is registered but before UpdateSymbol, because
                    // UpdateSymbol queues frames that DetachMethod would drop while disconnected.
                    this.parentNames = true;
                    this.UpdateSymbol();
                    Hal.instance.notifyHardwareChanged();
                    this.ChangeStore();
                }
                catch (Exception exception)
                {
                    Log.log(Resources.SER, exception);
                }
            }
            /// <summary>
            /// Marks the object disconnected, so new frames are no longer queued. Frames already in
            /// the queue are still passed to the stored connection.
            /// </summary>
            public virtual void PublishConfig(ContextDictionary.TemplateConverter parentVersion)
            {
                lock (this)
                {
                    this.parentNames = false;
                    Log.log(Resources.SER, Resources.DISCONNECTMSG + this.parentVersion, false);
                }
                Hal.instance.notifyHardwareChanged();
                this.ChangeStore();
            }
            internal virtual void UpdateSymbol()
            {
            }
            /// <summary>
            /// Base receive handler: it only logs the frame. Subclasses call it first and then do
            /// their own work.
            /// </summary>
            internal virtual void ConnectCommand(byte[] parentVersion)
            {
                Log.logIO(Resources.SER, true, parentVersion, parentVersion.Length);
            }
            /// <summary>
            /// Sends one frame as a copy with the prefix byte in front; a 32-byte frame becomes 33
            /// bytes starting with childSession. Nothing is sent before a connection is stored.
            /// </summary>
            internal void Print(byte[] parentVersion)
            {
                if (this.activePath == null)
                {
                    return;
                }
                byte[] array = new byte[parentVersion.Length + 1];
                Array.Copy(parentVersion, 0, array, 1, parentVersion.Length);
                array[0] = this.childSession;
                this.activePath.ToggleProject(array);
                Log.logIO(Resources.SERDRIVER_PROSIMSERIALDRIVER, false, array, array.Length);
            }
            internal virtual void PublishMenuItem()
            {
            }

            public delegate void ProjectSet();
        }
        /// <summary>
        /// One serial board that reports nodes, each given by a board id and node id, and drives
        /// their inputs and outputs. Static tables describe each known input, output and gauge as a
        /// ReferenceConverter keyed by entity. Instance state holds the nodes seen on this
        /// connection, the last payload per node and one reusable output frame per node.
        /// </summary>
        internal sealed class OptionsInvoker : QueueType.ControlEventArgs
        {
            /// <summary>
            /// Where one input or output lives and how to decode it: board (parentVersion), node
            /// (propStoreLength), bit count (keywordsMap), bit offset in the payload
            /// (dataAvailable), and sub-index of the stored payload (activePath). Optional scaling
            /// and lookup tables follow.
            /// </summary>
            internal sealed class ReferenceConverter
            {
                public byte parentVersion;
                public byte propStoreLength;
                public byte keywordsMap;
                public byte dataAvailable;
                /// <summary>
                /// Multiplier applied to encoder steps that arrive quickly (see RegisterReference).
                /// </summary>
                public byte generatorAvailable = 2;
                public byte activePath;
                /// <summary>
                /// Optional divisor, then optional offset, applied in that order to a decoded
                /// value.
                /// </summary>
                public int? managerLength;
                public int? parentNames;
                /// <summary>
                /// Optional table that maps the raw decoded number to the value returned.
                /// </summary>
                public int[] namesAvailable;
                /// <summary>
                /// Optional value per bit. The first cleared bit returns its entry, and an extra
                /// last entry is the value when no bit is cleared.
                /// </summary>
                public int[] namesInitialized;
                /// <summary>
                /// Expected value of the marker byte tested by CopyImage. RegisterOptions returns
                /// null for entries that have it set, so they are read only through the analog
                /// path.
                /// </summary>
                public int? pathDisposed;
                public int childSession;
                /// <summary>
                /// Accumulated encoder steps, read and cleared by EditPane.
                /// </summary>
                private int activeMessage;
                /// <summary>
                /// Values decoded on receipt for fast-poll inputs. Each one is returned once, in
                /// arrival order.
                /// </summary>
                public Queue<int> messageHandle;
                private bool keywordsCount;
                private bool syncObject;
                private bool namesHandle;
                /// <summary>
                /// Times of recent encoder steps, trimmed to the last 70 ms.
                /// </summary>
                private Queue<DateTime> parentMessage = new Queue<DateTime>();
                /// <summary>
                /// When set, the input is decoded on every received frame and queued, not only when
                /// polled.
                /// </summary>
                public bool fastPoll
                {
                    get
                    {
                        return this.keywordsCount;
                    }
                    set
                    {
                        this.keywordsCount = value;
                    }
                }
                /// <summary>
                /// When set, the input is decoded on receipt as a relative step, and its bits are
                /// cleared after reading.
                /// </summary>
                public bool isEncoder
                {
                    get
                    {
                        return this.syncObject;
                    }
                    set
                    {
                        this.syncObject = value;
                    }
                }
                /// <summary>
                /// Decodes this input from the stored payloads (board, then node, then sub-index).
                /// It returns null if no payload is stored or decoding throws. Bits are read from
                /// dataAvailable upward; each group of 8 is low-bit first, and earlier groups end
                /// up more significant. Example: 2 bits at offset 3 with payload byte 0x10 read bit
                /// 3 = 0 and bit 4 = 1, giving 2.
                /// </summary>
                public int? FormatXmlFile(Dictionary<byte, Dictionary<byte, Dictionary<byte, byte[]>>> parentVersion)
                {
                    byte[] array = null;
                    try
                    {
                        if (parentVersion.ContainsKey(this.parentVersion) &&
                            parentVersion[this.parentVersion].ContainsKey(this.propStoreLength) &&
                            parentVersion[this.parentVersion][this.propStoreLength].ContainsKey(this.activePath))
                        {
                            array = parentVersion[this.parentVersion][this.propStoreLength][this.activePath];
                            int num = 0;
                            int num2 = this.dataAvailable % 8;
                            int num3 = this.dataAvailable / 8;
                            for (int i = 0; i < (int)this.keywordsMap; i++)
                            {
                                byte hw = array[num3];
                                // Position inputs: the first cleared bit whose entry is not -1
                                // returns that entry at once.
                                if (this.namesInitialized != null && (hw >> num2 & 1) == 0 && this.namesInitialized[i] != -1)
                                {
                                    return this.namesInitialized[i];
                                }
                                // Each new group of 8 bits shifts the groups read so far up by one
                                // byte.
                                if (i % 8 == 0)
                                {
                                    num <<= 8;
                                }
                                num |= (int)((hw >> num2 & 1) << i % 8);
                                if (++num2 == 8)
                                {
                                    num2 = 0;
                                    num3++;
                                }
                            }
                            // With a per-bit table and no cleared bit, the extra last entry is the
                            // default. Without an extra entry the result is null.
                            if (this.namesInitialized != null)
                            {
                                if (this.namesInitialized.Length > (int)this.keywordsMap)
                                {
                                    return this.namesInitialized.Last<int>();
                                }
                                return null;
                            }
                            else if (this.namesAvailable != null)
                            {
                                if (num >= this.namesAvailable.Length)
                                {
                                    return null;
                                }
                                num = this.namesAvailable[num];
                            }
                            // Encoder bits are cleared in the stored payload after reading, so the
                            // same step is not counted twice.
                            if (this.isEncoder)
                            {
                                byte b = 0;
                                num3 = this.dataAvailable / 8;
                                int num4 = this.dataAvailable % 8;
                                for (int j = 0; j < (int)this.keywordsMap; j++)
                                {
                                    b |= (byte)(1 << num4 + j);
                                }
                                array[num3] &= (byte)(~(int)b);
                            }
                            // Integer division, so 7 with a divisor of 2 gives 3 before the offset
                            // is added.
                            if (this.managerLength != null)
                            {
                                num /= this.managerLength.Value;
                            }
                            if (this.parentNames != null)
                            {
                                num += this.parentNames.Value;
                            }
                            // Single-bit inputs are inverted after scaling: a cleared bit reads 1
                            // and a set bit reads 0.
                            if (this.keywordsMap == 1)
                            {
                                num = ((num == 1) ? 0 : 1);
                            }
                            return num;
                        }
                    }
                    catch (Exception exception)
                    {
                        // An error, such as reading past the end of the stored payload, is logged
                        // with the board and input, and the method returns null.
                        string message = "SERDRIVER boardIndex " + this.parentVersion + ", inputId " + this.propStoreLength + Resources.COUNT_CLOSE;
                        if (array != null)
                        {
                            message = message + ", value tuple count " + array.Length;
                        }
                        Log.log(message, exception);
                    }
                    return null;
                }
                /// <summary>
                /// The queue is created on first use and locked for each enqueue.
                /// </summary>
                internal void EditStream(int parentVersion)
                {
                    if (this.messageHandle == null)
                    {
                        this.messageHandle = new Queue<int>();
                    }
                    lock (this.messageHandle)
                    {
                        this.messageHandle.Enqueue(parentVersion);
                    }
                }
                /// <summary>
                /// Sets or clears this output's bit in an output frame whose payload starts at byte
                /// 8. For example, offset 19 is bit 3 of byte 10.
                /// </summary>
                public void DisconnectTextFile(byte[] parentVersion, bool propStoreLength)
                {
                    int num = 8 + this.dataAvailable / 8;
                    int num2 = this.dataAvailable % 8;
                    if (propStoreLength)
                    {
                        parentVersion[num] |= (byte)(1 << num2);
                        return;
                    }
                    parentVersion[num] &= (byte)(~(1 << num2));
                }
                /// <summary>
                /// Writes a 64-bit value big-endian into bytes 8–15. For example, 0x0102 puts 0x01
                /// in byte 14 and 0x02 in byte 15.
                /// </summary>
                public void DisconnectTextFile(byte[] parentVersion, ulong propStoreLength)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        parentVersion[8 + i] = (byte)((propStoreLength >> 56 - i * 8) & 255UL);
                    }
                }
                /// <summary>
                /// Copies raw bytes, such as a segment bitmap, into the frame from byte 8 on.
                /// </summary>
                public void DisconnectTextFile(byte[] parentVersion, byte[] propStoreLength)
                {
                    Array.Copy(propStoreLength, 0, parentVersion, 8, propStoreLength.Length);
                }
                /// <summary>
                /// Writes a whole byte at this output's byte position.
                /// </summary>
                public void DisconnectTextFile(byte[] parentVersion, byte propStoreLength)
                {
                    parentVersion[8 + this.dataAvailable / 8] = propStoreLength;
                }
                /// <summary>
                /// Adds an encoder step. Timestamps older than 70 ms are dropped; if more than two
                /// remain (three steps within 70 ms), the step is multiplied by generatorAvailable.
                /// For example, the third quick step of +1 adds 2.
                /// </summary>
                internal void RegisterReference(int parentVersion)
                {
                    DateTime now = DateTime.Now;
                    this.parentMessage.Enqueue(now);
                    while (this.parentMessage.Count<DateTime>() > 0 && now.Subtract(this.parentMessage.Peek()).TotalMilliseconds > 70.0)
                    {
                        this.parentMessage.Dequeue();
                    }
                    this.namesHandle = (this.parentMessage.Count<DateTime>() > 2);
                    this.activeMessage += parentVersion * (this.namesHandle ? this.generatorAvailable : 1);
                }
                /// <summary>
                /// Returns the steps gathered since the last read and resets the total to 0, so
                /// each step is reported once.
                /// </summary>
                internal int? EditPane()
                {
                    int result = this.activeMessage;
                    this.activeMessage = 0;
                    return new int?(result);
                }
                /// <summary>
                /// True when the payload byte holding bit childSession equals pathDisposed. Always
                /// false when pathDisposed is null.
                /// </summary>
                internal bool CopyImage(byte[] parentVersion)
                {
                    byte b = parentVersion[this.childSession / 8];
                    int? namesHandle = this.pathDisposed;
                    return ((int)b == namesHandle.GetValueOrDefault()) & namesHandle != null;
                }
                /// <summary>
                /// Reads two bytes big-endian at this input's byte; for example, 0x12 0x34 gives
                /// 0x1234.
                /// </summary>
                internal int ProcessDirectory(byte[] parentVersion)
                {
                    return (int)parentVersion[this.dataAvailable / 8] << 8 | (int)parentVersion[this.dataAvailable / 8 + 1];
                }
            }
            /// <summary>
            /// Light-test pattern for one board (parentVersion) and node (propStoreLength).
            /// activePath is a list of bit sets shown in turn, each for keywordsMap seconds.
            /// dataAvailable holds the step last sent.
            /// </summary>
            private sealed class PaneInfo
            {
                public byte parentVersion;
                public byte propStoreLength;
                public float keywordsMap;
                public int dataAvailable;
                public int[][] activePath;
                /// <summary>
                /// Maps elapsed seconds to a step and reports whether the step changed. With 0.5 s
                /// steps and 3 patterns, 1.7 s gives step 3 % 3 = 0.
                /// </summary>
                public bool BatchBuildStub(double parentVersion)
                {
                    int num = (int)(parentVersion / (double)this.keywordsMap) % this.activePath.Length;
                    if (num == this.dataAvailable)
                    {
                        return false;
                    }
                    this.dataAvailable = num;
                    return true;
                }
            }
            /// <summary>
            /// Names one node of a board for the tree.
            /// </summary>
            private sealed class NodeList
            {
                public byte parentVersion;
                public QueueType.OptionsInvoker propStoreLength;
                internal string FormatContext(byte parentVersion)
                {
                    return this.propStoreLength.ShowTreeNode(this.parentVersion, parentVersion);
                }
            }
            /// <summary>
            /// Filter for inputs on one board and node that are decoded on receipt, meaning encoder
            /// or fast-poll inputs.
            /// </summary>
            private sealed class DeploymentAttribute
            {
                public byte parentVersion;
                public byte propStoreLength;
                internal bool CloseDisk(KeyValuePair<GlobalEntityEnum, OptionsInvoker.ReferenceConverter> parentVersion)
                {
                    return (parentVersion.Value.isEncoder || parentVersion.Value.fastPoll) &&
                        parentVersion.Value.parentVersion == this.parentVersion &&
                        parentVersion.Value.propStoreLength == this.propStoreLength;
                }
            }
            /// <summary>
            /// Chocks-mode flag set by CloseMenuItem. It makes the ECAM status select output blink.
            /// </summary>
            private bool syncObject;
            /// <summary>
            /// Floods-mode flag, used the same way.
            /// </summary>
            private bool parentMessage;
            /// <summary>
            /// Light test active. While it is set, numeric outputs are not sent and received frames
            /// are not decoded on receipt.
            /// </summary>
            private bool namesHandle;
            /// <summary>
            /// Set by the first received frame. It stops the 10-second reinit in PublishMenuItem.
            /// </summary>
            private bool propStoreMap;
            /// <summary>
            /// Inputs by entity, shared by every board instance.
            /// </summary>
            private static Dictionary<GlobalEntityEnum, OptionsInvoker.ReferenceConverter> logDisposed;
            /// <summary>
            /// Outputs by entity, shared by every board instance. GenerateNetwork adds entries at
            /// run time.
            /// </summary>
            private static Dictionary<GlobalEntityEnum, OptionsInvoker.ReferenceConverter> nextValues;
            /// <summary>
            /// Extra outputs driven together with an output in nextValues.
            /// </summary>
            private static Dictionary<GlobalEntityEnum, OptionsInvoker.ReferenceConverter[]> outputMap;
            /// <summary>
            /// Primary gauge definition per entity. CleanComponent ignores entities not listed
            /// here.
            /// </summary>
            private static Dictionary<GlobalEntityEnum, OptionsInvoker.ReferenceConverter> logID;
            /// <summary>
            /// Optional second gauge definition, sent together with the primary one.
            /// </summary>
            private static Dictionary<GlobalEntityEnum, OptionsInvoker.ReferenceConverter> queryEnabled;
            /// <summary>
            /// Analog inputs per board, read from two payload bytes in ConnectCommand.
            /// </summary>
            private static Dictionary<byte, Dictionary<GlobalEntityEnum, OptionsInvoker.ReferenceConverter>> currentId;
            /// <summary>
            /// Light-test patterns.
            /// </summary>
            private static List<OptionsInvoker.PaneInfo> containerHandle;
            /// <summary>
            /// Node groups per board: when any listed node is first seen, every node in the group
            /// counts as seen.
            /// </summary>
            private static Dictionary<int, byte[]> previousCancel;
            /// <summary>
            /// Companion nodes per board and node, added when that node is first seen.
            /// </summary>
            private static Dictionary<int, Dictionary<int, byte[]>> rootNode;
            private static Dictionary<byte, string> cancelHandle;
            private static Dictionary<byte, string> fontMap;
            private static Dictionary<byte, string> lastGenerator;
            private static Dictionary<byte, string> namePosition;
            private static Dictionary<byte, string> parentQuery;
            private static Dictionary<byte, string> urlCount;
            private static Dictionary<byte, string> timerInstance;
            private static Dictionary<byte, string> activeVariable;
            private static Dictionary<byte, string> filterHandle;
            private static Dictionary<byte, string> categoryMap;
            /// <summary>
            /// Node names per board. It is also the list of nodes that InsertFile initialises.
            /// </summary>
            private static Dictionary<byte, Dictionary<byte, string>> parentFilter;
            /// <summary>
            /// Command size byte (frame byte 5) per board and node; 1 when there is no entry.
            /// </summary>
            private static Dictionary<byte, Dictionary<int, int>> firstWindow;
            /// <summary>
            /// Board names for the tree.
            /// </summary>
            private static Dictionary<byte, string> parentWrapper;
            /// <summary>
            /// Display power state from ChangePage. While it is false, brightness is sent as 100.
            /// </summary>
            private bool childCancel;
            /// <summary>
            /// Character-to-segment code for numeric outputs.
            /// </summary>
            private static Dictionary<char, int> logCache;
            private static Dictionary<char, int> generatorHeader;
            /// <summary>
            /// Codes for the rightmost digit of some numeric outputs, added to the result without a
            /// shift.
            /// </summary>
            private static Dictionary<char, ulong> idHeader;
            private static Dictionary<char, ulong> queryCount;
            private static Dictionary<char, ulong> categoryCollection;
            /// <summary>
            /// Last ECAM status select value, kept so it can be resent while blinking.
            /// </summary>
            private int? nextLock;
            /// <summary>
            /// Earliest time the ECAM status select value may be resent.
            /// </summary>
            private DateTime windowInitialized;
            /// <summary>
            /// When set, the time after which numeric outputs are resent once light test ends.
            /// </summary>
            private DateTime syncObjectID;
            /// <summary>
            /// Start of the current light test, used for pattern timing.
            /// </summary>
            private DateTime nodeAvailable = DateTime.MinValue;
            /// <summary>
            /// Segment encoders for the text outputs; each one keeps the last text it was given.
            /// </summary>
            private QueueType.EditorInfo addressCollection = new QueueType.EditorInfo();
            private QueueType.RegistryFactory filterID = new QueueType.RegistryFactory();
            private QueueType.ToolboxStack lastPropStore = new QueueType.ToolboxStack();
            private QueueType.CommandContext uri = new QueueType.CommandContext();
            /// <summary>
            /// Last payload per board, node and sub-index, written by ConnectCommand and read by
            /// input decoding. ConnectCommand also uses it as the lock for this map.
            /// </summary>
            private Dictionary<byte, Dictionary<byte, Dictionary<byte, byte[]>>> colorLength = new Dictionary<byte, Dictionary<byte, Dictionary<byte, byte[]>>>();
            /// <summary>
            /// One output frame per board and node, reused so each write keeps the node's other
            /// bits.
            /// </summary>
            private Dictionary<byte, Dictionary<byte, byte[]>> outputHandle = new Dictionary<byte, Dictionary<byte, byte[]>>();
            /// <summary>
            /// Last gauge value sent per entity, and the lock for itself. Paired gauges read their
            /// partner's value here.
            /// </summary>
            private Dictionary<GlobalEntityEnum, double> firstLine = new Dictionary<GlobalEntityEnum, double>();
            /// <summary>
            /// Nodes seen per board; outputs to unseen nodes are skipped. It is also the lock for
            /// this map.
            /// </summary>
            private Dictionary<byte, List<byte>> queryHandle = new Dictionary<byte, List<byte>>();
            private Dictionary<GlobalEntityEnum, bool> syncObjectMap = new Dictionary<GlobalEntityEnum, bool>();
            /// <summary>
            /// Halves of paired CDU values, kept until both halves have arrived.
            /// </summary>
            private Dictionary<GlobalEntityEnum, double> nameAvailable = new Dictionary<GlobalEntityEnum, double>();
            /// <summary>
            /// Latest 12-bit analog values. RegisterOptions returns these before trying any other
            /// decoding.
            /// </summary>
            private Dictionary<GlobalEntityEnum, int> variableCount = new Dictionary<GlobalEntityEnum, int>();
            /// <summary>
            /// Board frames are 32 bytes long and carry prefix byte 0.
            /// </summary>
            internal OptionsInvoker()
                : base(Resources.SERIAL_PARAM_MASTER, 32, 32, 0)
            {
            }
            private string ShowTreeNode(byte parentVersion, byte propStoreLength)
            {
                if (parentFilter.ContainsKey(parentVersion) &&
                    parentFilter[parentVersion].ContainsKey(propStoreLength))
                {
                    return parentFilter[parentVersion][propStoreLength];
                }
                return "Node " + propStoreLength;
            }
            private string EnablePath(byte parentVersion)
            {
                if (parentWrapper.ContainsKey(parentVersion))
                {
                    return parentWrapper[parentVersion];
                }
                return "Device " + parentVersion;
            }
            /// <summary>
            /// Builds a fresh subtree on each read: one child per board, labelled with its name and
            /// node count, holding the node names sorted alphabetically.
            /// </summary>
            public TreeNode EnableBuilder
            {
                get
                {
                    TreeNode result = new TreeNode("Devices Dir");
                    lock (this.queryHandle)
                    {
                        foreach (byte current in this.queryHandle.Keys)
                        {
                            OptionsInvoker.NodeList nodeList = new OptionsInvoker.NodeList();
                            nodeList.propStoreLength = this;
                            nodeList.parentVersion = current;
                            TreeNode node = new TreeNode(string.Concat(new object[]
                            {
                                this.EnablePath(nodeList.parentVersion),
                                Resources.COUNT_OPEN,
                                this.queryHandle[nodeList.parentVersion].Count,
                                Resources.COUNT_CLOSE
                            }));
                            node.Nodes.AddRange((
                                (from message in
                                     from byte propStoreLength in this.queryHandle[nodeList.parentVersion]
                                     select nodeList.FormatContext(propStoreLength)
                                 orderby message
                                 select message).Select(delegate (string message)
                                     {
                                         return new TreeNode(message);
                                     })
                            ).ToArray<TreeNode>());
                            result.Nodes.Add(node);
                        }
                    }
                    return result;
                }
            }
            /// <summary>
            /// Whether a node has been seen on a board, checked under the queryHandle lock.
            /// </summary>
            internal bool SplitAddin(byte parentVersion, byte propStoreLength)
            {
                lock (this.queryHandle)
                {
                    var letMessage = queryHandle.ContainsKey(parentVersion) && this.queryHandle[parentVersion].Contains(propStoreLength);
                    return letMessage;
                }
            }
            /// <summary>
            /// Receive handler. Bytes 6 and 7 of the received frame give the board and node, and
            /// the payload is the 22 bytes from byte 8. A node seen for the first time is
            /// registered with its group and companions. Analog values are then extracted and the
            /// payload stored. Unless light test is active, encoder and fast-poll inputs on this
            /// node are decoded at once.
            /// </summary>
            internal override void ConnectCommand(byte[] parentVersion)
            {
                OptionsInvoker.DeploymentAttribute optionsServer = new OptionsInvoker.DeploymentAttribute();
                this.propStoreMap = true;
                base.ConnectCommand(parentVersion);
                optionsServer.parentVersion = parentVersion[6];
                optionsServer.propStoreLength = parentVersion[7];
                // Board 4 nodes 6, 7 and 21 send several payloads, and byte 8 selects which slot
                // is stored. Every other node uses slot 0.
                byte generatorAvailable = ((int)optionsServer.parentVersion == 4 && ((int)optionsServer.propStoreLength == 6 || (int)optionsServer.propStoreLength == 7 || (int)optionsServer.propStoreLength == 21)) ? parentVersion[8] : (byte)0;
                byte[] array = parentVersion.Skip(8).Take(22).ToArray<byte>();
                Log.logIO(Resources.SER, true, array, array.Length);
                lock (this.queryHandle)
                {
                    if (!this.queryHandle.ContainsKey(optionsServer.parentVersion))
                    {
                        this.queryHandle[optionsServer.parentVersion] = new List<byte>();
                    }
                    if (!this.queryHandle[optionsServer.parentVersion].Contains(optionsServer.propStoreLength))
                    {
                        this.queryHandle[optionsServer.parentVersion].Add(optionsServer.propStoreLength);
                        // Adds any run-time definitions for the node before the change event is
                        // raised.
                        this.GenerateNetwork(optionsServer.parentVersion, optionsServer.propStoreLength);
                        // If the node belongs to a group, every member of that group counts as
                        // seen.
                        if (OptionsInvoker.previousCancel.ContainsKey((int)optionsServer.parentVersion) && OptionsInvoker.previousCancel[(int)optionsServer.parentVersion].Contains(optionsServer.propStoreLength))
                        {
                            byte[] array2 = OptionsInvoker.previousCancel[(int)optionsServer.parentVersion];
                            for (int i = 0; i < array2.Length; i++)
                            {
                                byte b2 = array2[i];
                                if (!this.queryHandle[optionsServer.parentVersion].Contains(b2))
                                {
                                    this.queryHandle[optionsServer.parentVersion].Add(b2);
                                }
                            }
                        }
                        if (OptionsInvoker.rootNode.ContainsKey((int)optionsServer.parentVersion) && OptionsInvoker.rootNode[(int)optionsServer.parentVersion].ContainsKey((int)optionsServer.propStoreLength))
                        {
                            byte[] array3 = OptionsInvoker.rootNode[(int)optionsServer.parentVersion][(int)optionsServer.propStoreLength];
                            for (int j = 0; j < array3.Length; j++)
                            {
                                byte b3 = array3[j];
                                if (!this.queryHandle[optionsServer.parentVersion].Contains(b3))
                                {
                                    this.queryHandle[optionsServer.parentVersion].Add(b3);
                                }
                            }
                        }
                        // Raised once per new node, while queryHandle is still locked.
                        this.ChangeStore();
                    }
                }
                if (OptionsInvoker.currentId.ContainsKey(optionsServer.parentVersion))
                {
                    foreach (KeyValuePair<GlobalEntityEnum, OptionsInvoker.ReferenceConverter> current in OptionsInvoker.currentId[optionsServer.parentVersion])
                    {
                        // An analog reading whose marker byte matches stores the top 12 bits of a
                        // 16-bit value: 0x1234 gives 0x123 = 291.
                        if (current.Value.propStoreLength == optionsServer.propStoreLength && current.Value.CopyImage(array))
                        {
                            this.variableCount[current.Key] = current.Value.ProcessDirectory(array) >> 4;
                        }
                    }
                }
                lock (this.colorLength)
                {
                    if (!this.colorLength.ContainsKey(optionsServer.parentVersion))
                    {
                        this.colorLength[optionsServer.parentVersion] = new Dictionary<byte, Dictionary<byte, byte[]>>();
                    }
                    if (!this.colorLength[optionsServer.parentVersion].ContainsKey(optionsServer.propStoreLength))
                    {
                        this.colorLength[optionsServer.parentVersion][optionsServer.propStoreLength] = new Dictionary<byte, byte[]>();
                    }
                    this.colorLength[optionsServer.parentVersion][optionsServer.propStoreLength][generatorAvailable] = array;
                    // Decoding on receipt is skipped during light test.
                    if (!this.namesHandle)
                    {
                        using (IEnumerator<KeyValuePair<GlobalEntityEnum, OptionsInvoker.ReferenceConverter>> enumerator3 = OptionsInvoker.logDisposed.Where(optionsServer.CloseDisk).GetEnumerator())
                        {
                            while (enumerator3.MoveNext())
                            {
                                KeyValuePair<GlobalEntityEnum, OptionsInvoker.ReferenceConverter> current2 = enumerator3.Current;
                                int? num = OptionsInvoker.logDisposed[current2.Key].FormatXmlFile(this.colorLength);
                                if (num != null)
                                {
                                    if (current2.Value.isEncoder)
                                    {
                                        // Zero steps are not added. Non-zero steps go to
                                        // RegisterReference, which may multiply them.
                                        if ((int)num != 0)
                                        {
                                            current2.Value.RegisterReference((int)num);
                                        }
                                    }
                                    else
                                    {
                                        if (current2.Value.fastPoll)
                                        {
                                            current2.Value.EditStream((int)num);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Adds the fixed definitions for board 4, node 50 to the shared tables; other nodes
            /// add nothing. Each EnableSymbol pair uses one bit for both an output (the first
            /// entity) and an input (the second entity).
            /// </summary>
            private void GenerateNetwork(byte parentVersion, byte propStoreLength)
            {
                if ((int)parentVersion != 4)
                {
                    return;
                }
                switch (propStoreLength)
                {
                    case 50:
                        OptionsInvoker.nextValues[GlobalEntityEnum.PACK_3_AVIONICS_FAULTS] = new OptionsInvoker.ReferenceConverter
                        {
                            parentVersion = parentVersion,
                            propStoreLength = propStoreLength,
                            keywordsMap = 1,
                            dataAvailable = 0
                        };
                        OptionsInvoker.logDisposed[GlobalEntityEnum.LIGHT_ALTIMETER_LEFT_PITCH_TRANS_ALT_HUNDREDS] = new OptionsInvoker.ReferenceConverter
                        {
                            parentVersion = parentVersion,
                            propStoreLength = propStoreLength,
                            keywordsMap = 1,
                            dataAvailable = 0
                        };
                        this.EnableSymbol(GlobalEntityEnum.AP_DISENGAGE_SWITCH, GlobalEntityEnum.LIGHT_AP_DISENGAGE, parentVersion, propStoreLength, 1);
                        this.EnableSymbol(GlobalEntityEnum.ATS_DISENGAGE_SWITCH, GlobalEntityEnum.LIGHT_ATHR_DISENGAGE, parentVersion, propStoreLength, 2);
                        this.EnableSymbol(GlobalEntityEnum.GPWS_FLAP_MODE_OFF_SWITCH, GlobalEntityEnum.LIGHT_GPWS_FLAP_MODE_OFF, parentVersion, propStoreLength, 3);
                        this.EnableSymbol(GlobalEntityEnum.TRIMMATIC_MODULE_CPT_RIGHT_SIDESLIP, GlobalEntityEnum.LIGHT_CPT_RUDDER_TRIM, parentVersion, propStoreLength, 4);
                        this.EnableSymbol(GlobalEntityEnum.TRIMMATIC_MODULE_CPT_LEFT_UP, GlobalEntityEnum.LIGHT_CPT_ELEVATOR_TRIM, parentVersion, propStoreLength, 5);
                        this.EnableSymbol(GlobalEntityEnum.FCU_ALERT_CPT_ALPHAFLOOR, GlobalEntityEnum.LIGHT_ALPHA_FLOOR, parentVersion, propStoreLength, 6);
                        this.EnableSymbol(GlobalEntityEnum.TRIMMATIC_MODULE_FO_RIGHT_SIDESLIP, GlobalEntityEnum.LIGHT_FO_RUDDER_TRIM, parentVersion, propStoreLength, 8);
                        this.EnableSymbol(GlobalEntityEnum.SWITCH_EMER_ELEC_RAT, GlobalEntityEnum.LIGHT_RAT_EMER_GEN, parentVersion, propStoreLength, 9);
                        this.EnableSymbol(GlobalEntityEnum.TRIMMATIC_MODULE_TO_CONFIG, GlobalEntityEnum.LIGHT_CPT_TOCONFIG, parentVersion, propStoreLength, 10);
                        this.EnableSymbol(GlobalEntityEnum.TRIMMATIC_MODULE_FO_LEFT_UP, GlobalEntityEnum.LIGHT_FO_ELEVATOR_TRIM, parentVersion, propStoreLength, 11);
                        this.EnableSymbol(GlobalEntityEnum.TRIMMATIC_MODULE_FO_TO_CONFIG, GlobalEntityEnum.LIGHT_FO_TOCONFIG, parentVersion, propStoreLength, 12);
                        this.EnableSymbol(GlobalEntityEnum.BRAKE_FAN_RHS, GlobalEntityEnum.LIGHT_BRAKE_AUTOBRAKE, parentVersion, propStoreLength, 16);
                        this.EnableSymbol(GlobalEntityEnum.BRAKE_FAN_LHS, GlobalEntityEnum.LIGHT_BRAKE_BRAKE_FAN, parentVersion, propStoreLength, 17);
                        this.EnableSymbol(GlobalEntityEnum.BRAKE_AUTO_BRAKE, GlobalEntityEnum.LIGHT_BRAKE_LO, parentVersion, propStoreLength, 18);
                        this.EnableSymbol(GlobalEntityEnum.BRAKE_TEMP_BRAKE_PED, GlobalEntityEnum.LIGHT_BRAKE_BRAKE_PED, parentVersion, propStoreLength, 19);
                        this.EnableSymbol(GlobalEntityEnum.BRAKE_ANTISKID, GlobalEntityEnum.LIGHT_BRAKE_ANTISKID, parentVersion, propStoreLength, 20);
                        this.EnableSymbol(GlobalEntityEnum.BRAKE_REJECTED_TAKEOFF, GlobalEntityEnum.LIGHT_BRAKE_RTO, parentVersion, propStoreLength, 21);
                        OptionsInvoker.nextValues[GlobalEntityEnum.PACK_4_AVIONICS_FAULTS] = new OptionsInvoker.ReferenceConverter
                        {
                            parentVersion = parentVersion,
                            propStoreLength = propStoreLength,
                            keywordsMap = 1,
                            dataAvailable = 24
                        };
                        OptionsInvoker.logDisposed[GlobalEntityEnum.LIGHT_ALTIMETER_LEFT_PITCH_TRANS_ALT_TENS] = new OptionsInvoker.ReferenceConverter
                        {
                            parentVersion = parentVersion,
                            propStoreLength = propStoreLength,
                            keywordsMap = 1,
                            dataAvailable = 24
                        };
                        this.EnableSymbol(GlobalEntityEnum.LIGHT_GEAR_UPLOCK, GlobalEntityEnum.LIGHT_GEAR_NOSEUPLOCK, parentVersion, propStoreLength, 25);
                        this.EnableSymbol(GlobalEntityEnum.LIGHT_GEAR_DOWNLOCK_3, GlobalEntityEnum.LIGHT_GEAR_NOSEDNLOCK, parentVersion, propStoreLength, 26);
                        this.EnableSymbol(GlobalEntityEnum.LIGHT_GEAR_DOWNLOCK_1, GlobalEntityEnum.LIGHT_GEAR_LEFTDNLOCK, parentVersion, propStoreLength, 27);
                        this.EnableSymbol(GlobalEntityEnum.LIGHT_GEAR_DOWNLOCK_2, GlobalEntityEnum.LIGHT_GEAR_LEFTUPLOCK, parentVersion, propStoreLength, 28);
                        this.EnableSymbol(GlobalEntityEnum.SWITCH_GEAR_LEVER, GlobalEntityEnum.LIGHT_GEAR_LEVERDOWN, parentVersion, propStoreLength, 33);
                        this.EnableSymbol(GlobalEntityEnum.LIGHT_GEAR_DOORS, GlobalEntityEnum.LIGHT_GEAR_RIGHTUPLOCK, parentVersion, propStoreLength, 32);
                        break;
                }
            }
            /// <summary>
            /// Registers the first entity as a one-bit output and the second as a one-bit input,
            /// both at the same board, node and bit.
            /// </summary>
            private void EnableSymbol(GlobalEntityEnum parentVersion, GlobalEntityEnum propStoreLength, byte keywordsMap, byte dataAvailable, byte activePath)
            {
                OptionsInvoker.nextValues[parentVersion] = new OptionsInvoker.ReferenceConverter
                {
                    parentVersion = keywordsMap,
                    propStoreLength = dataAvailable,
                    keywordsMap = 1,
                    dataAvailable = activePath
                };
                OptionsInvoker.logDisposed[propStoreLength] = new OptionsInvoker.ReferenceConverter
                {
                    parentVersion = keywordsMap,
                    propStoreLength = dataAvailable,
                    keywordsMap = 1,
                    dataAvailable = activePath
                };
            }
            /// <summary>
            /// Turns every known output off. Outputs on nodes not seen here are skipped by
            /// JoinTreeNode.
            /// </summary>
            public override void FormatProject()
            {
                foreach (GlobalEntityEnum current in OptionsInvoker.nextValues.Keys)
                {
                    this.DisposeMenuItem(current, false);
                }
            }
            /// <summary>
            /// Sends command 1 for one node, with a pause queued after it.
            /// </summary>
            private void InsertFile(byte parentVersion, byte propStoreLength)
            {
                byte v = parentVersion;
                byte v2 = propStoreLength;
                int v3 = 1;
                byte? namesAvailable = null;

                this.ExitStub(v, v2, (byte)v3, namesAvailable);
                this.CloneAssistant();
            }
            /// <summary>
            /// Queues a frame with its own three-byte tag and no arguments. PublishMenuItem sends
            /// it before restarting init.
            /// </summary>
            private void SearchDomain()
            {
                byte[] array = this.DetachWindow();
                array[2] = 82;
                array[3] = 83;
                array[4] = 84;
                this.DetachMethod(array);
            }
            /// <summary>
            /// Builds a command frame: tag in bytes 2–4, sub-command in 5, board in 6, node in 7,
            /// and an optional argument in 8.
            /// </summary>
            private void ExitStub(byte parentVersion, byte propStoreLength, byte keywordsMap, byte? dataAvailable = null)
            {
                byte[] array = this.DetachWindow();
                array[2] = 67;
                array[3] = 77;
                array[4] = 68;
                array[5] = keywordsMap;
                array[6] = parentVersion;
                array[7] = propStoreLength;
                if (dataAvailable != null)
                {
                    array[8] = dataAvailable.Value;
                }
                this.DetachMethod(array);
            }
            /// <summary>
            /// Switches light test on or off for a board and node (command 5, argument 1 or 0).
            /// Switching on records the start time and sets each pattern's step to -1, so the next
            /// PublishMenuItem sends every pattern. Switching off schedules GenerateFile 0.1 s
            /// later to restore the numeric outputs.
            /// </summary>
            internal void InsertEditor(byte parentVersion, byte propStoreLength, bool keywordsMap)
            {
                this.namesHandle = keywordsMap;
                if (keywordsMap)
                {
                    this.nodeAvailable = DateTime.Now;
                    OptionsInvoker.containerHandle.ForEach(delegate (OptionsInvoker.PaneInfo pane)
                    {
                        pane.dataAvailable = -1;
                    });
                }
                this.ExitStub(parentVersion, propStoreLength, 5, new byte?((byte)(keywordsMap ? 1 : 0)));
                if (!keywordsMap)
                {
                    this.syncObjectID = DateTime.Now.AddSeconds(0.1);
                }
            }
            /// <summary>
            /// Clears the timer, then resends six numeric outputs once from their current host
            /// values.
            /// </summary>
            private void GenerateFile()
            {
                this.syncObjectID = DateTime.MinValue;
                this.HideAssistant(GlobalEntityEnum.PACK_CONFIRMATION_FLAPS);
                this.HideAssistant(GlobalEntityEnum.PACK_ECAM_STATUS_SELECT);
                this.HideAssistant(GlobalEntityEnum.PACK_DEGRADATION_PERCENT);
                this.HideAssistant(GlobalEntityEnum.PACK_CONFIRMATION_STAB_TRIM);
                this.HideAssistant(GlobalEntityEnum.FUEL_WEIGHT_KGS);
                this.HideAssistant(GlobalEntityEnum.PACK_CONFIRMATION_GEAR);
            }
            /// <summary>
            /// Does nothing unless the entity's element is a NumericalOutput.
            /// </summary>
            private void HideAssistant(GlobalEntityEnum parentVersion)
            {
                NumericalOutput numericalOutput = IOElement.byEntity(StubDesigner.DisableDisk(parentVersion)) as NumericalOutput;
                if (numericalOutput != null)
                {
                    this.DisposeMenuItem(parentVersion, (int)numericalOutput.getValue());
                }
            }
            /// <summary>
            /// Sends command 4 with argument 0 when the flag is true and 1 when it is false.
            /// </summary>
            internal void UnregisterAddin(byte parentVersion, byte propStoreLength, bool keywordsMap)
            {
                byte v = parentVersion;
                byte v2 = propStoreLength;
                int v3 = 4;
                byte? namesAvailable;
                if (keywordsMap)
                {
                    namesAvailable = new byte?(0);
                }
                else
                {
                    namesAvailable = new byte?(1);
                }

                this.ExitStub(v, v2, (byte)v3, namesAvailable);
            }
            /// <summary>
            /// Both bool overloads address board 63 and node 255.
            /// </summary>
            internal void InsertEditor(bool parentVersion)
            {
                this.InsertEditor(63, 255, parentVersion);
            }
            internal void UnregisterAddin(bool parentVersion)
            {
                this.UnregisterAddin(63, 255, parentVersion);
            }
            internal void DetachProject(byte parentVersion, byte propStoreLength, byte keywordsMap)
            {
                this.ExitStub(parentVersion, propStoreLength, 3, new byte?(keywordsMap));
            }
            /// <summary>
            /// On connect, clearing the gauge cache makes the next value of each gauge be sent even
            /// if it is unchanged.
            /// </summary>
            internal override void UpdateSymbol()
            {
                lock (this.firstLine)
                {
                    this.firstLine.Clear();
                }
                this.InsertFile();
            }
            /// <summary>
            /// Init sequence. It stores the start time and queues 40 pauses (about 1 s at 25 ms
            /// each). Then it sends command 1 for every named node, each followed by a pause.
            /// </summary>
            private void InsertFile()
            {
                this.generatorAvailable = DateTime.Now;
                for (int i = 0; i < 40; i++)
                {
                    this.CloneAssistant();
                }
                foreach (KeyValuePair<byte, Dictionary<byte, string>> current in OptionsInvoker.parentFilter)
                {
                    foreach (KeyValuePair<byte, string> current2 in current.Value)
                    {
                        this.InsertFile((byte)current.Key, (byte)current2.Key);
                    }
                }
            }
            /// <summary>
            /// Answers one input in priority order: analog value, then encoder steps, then a queued
            /// fast-poll value, then decoding the stored payload. It returns null for unknown
            /// entities and for analog entries with no value yet.
            /// </summary>
            public int? RegisterOptions(GlobalEntityEnum parentVersion)
            {
                if (this.variableCount.ContainsKey(parentVersion))
                {
                    return new int?(this.variableCount[parentVersion]);
                }
                if (!OptionsInvoker.logDisposed.ContainsKey(parentVersion))
                {
                    return null;
                }
                OptionsInvoker.ReferenceConverter propStoreLength = OptionsInvoker.logDisposed[parentVersion];
                if (propStoreLength.pathDisposed != null)
                {
                    return null;
                }
                if (propStoreLength.isEncoder)
                {
                    return propStoreLength.EditPane();
                }
                // With an empty queue, a fast-poll input falls back to decoding the stored
                // payload.
                if (propStoreLength.fastPoll && propStoreLength.messageHandle != null && propStoreLength.messageHandle.Count<int>() > 0)
                {
                    lock (propStoreLength.messageHandle)
                    {
                        return new int?(propStoreLength.messageHandle.Dequeue());
                    }
                }
                return propStoreLength.FormatXmlFile(this.colorLength);
            }
            /// <summary>
            /// Sets one output bit, and the same state on any mirrored outputs. Entities without a
            /// definition are ignored.
            /// </summary>
            public void DisposeMenuItem(GlobalEntityEnum parentVersion, bool propStoreLength)
            {
                if (!OptionsInvoker.nextValues.ContainsKey(parentVersion))
                {
                    return;
                }
                OptionsInvoker.ReferenceConverter propStoreLength2 = OptionsInvoker.nextValues[parentVersion];
                this.JoinTreeNode(propStoreLength2, propStoreLength);
                if (OptionsInvoker.outputMap.ContainsKey(parentVersion))
                {
                    OptionsInvoker.ReferenceConverter[] array = OptionsInvoker.outputMap[parentVersion];
                    for (int i = 0; i < array.Length; i++)
                    {
                        OptionsInvoker.ReferenceConverter logCache = array[i];
                        this.JoinTreeNode(logCache, propStoreLength);
                    }
                }
            }
            /// <summary>
            /// Returns this node's reusable output frame. On first use it is created with byte 5
            /// from firstWindow (default 1) and the board and node in bytes 6 and 7.
            /// </summary>
            private byte[] GenerateTextFile(OptionsInvoker.ReferenceConverter parentVersion)
            {
                if (!this.outputHandle.ContainsKey(parentVersion.parentVersion))
                {
                    this.outputHandle[parentVersion.parentVersion] = new Dictionary<byte, byte[]>();
                }
                if (!this.outputHandle[parentVersion.parentVersion].ContainsKey(parentVersion.propStoreLength))
                {
                    int num = 1;
                    if (OptionsInvoker.firstWindow.ContainsKey(parentVersion.parentVersion) && OptionsInvoker.firstWindow[parentVersion.parentVersion].ContainsKey((int)parentVersion.propStoreLength))
                    {
                        num = OptionsInvoker.firstWindow[parentVersion.parentVersion][(int)parentVersion.propStoreLength];
                    }
                    byte[] array = this.outputHandle[parentVersion.parentVersion][parentVersion.propStoreLength] = this.DetachWindow();
                    array[2] = 78;
                    array[3] = 82;
                    array[4] = 77;
                    array[5] = (byte)num;
                    array[6] = parentVersion.parentVersion;
                    array[7] = parentVersion.propStoreLength;
                }
                return this.outputHandle[parentVersion.parentVersion][parentVersion.propStoreLength];
            }
            /// <summary>
            /// Writes one bit into the node's frame and queues the frame. Nothing is sent for a
            /// node that has never been seen.
            /// </summary>
            private void JoinTreeNode(OptionsInvoker.ReferenceConverter parentVersion, bool propStoreLength)
            {
                byte b = parentVersion.propStoreLength;
                byte b2 = parentVersion.parentVersion;
                if (!this.queryHandle.ContainsKey(b2) || !this.queryHandle[b2].Contains((byte)b))
                {
                    return;
                }
                byte[] array = this.GenerateTextFile(parentVersion);
                parentVersion.DisconnectTextFile(array, propStoreLength);
                this.DetachMethod(array);
            }
            /// <summary>
            /// Same as above for a whole byte.
            /// </summary>
            private void JoinTreeNode(OptionsInvoker.ReferenceConverter parentVersion, byte propStoreLength)
            {
                byte b = parentVersion.propStoreLength;
                byte b2 = parentVersion.parentVersion;
                if (!this.queryHandle.ContainsKey(b2) || !this.queryHandle[b2].Contains(b))
                {
                    return;
                }
                byte[] array = this.GenerateTextFile(parentVersion);
                parentVersion.DisconnectTextFile(array, propStoreLength);
                this.DetachMethod(array);
            }
            /// <summary>
            /// Gate outputs. The hand-brake bit is inverted, and the three IRS lights write byte
            /// 187 when on and 170 when off; these four entities must be in nextValues. The chocks
            /// and floods modes only set the blink flags. Any other entity sets its output bit if
            /// it has a definition.
            /// </summary>
            internal void CloseMenuItem(GlobalEntityEnum parentVersion, bool propStoreLength)
            {
                if (parentVersion == GlobalEntityEnum.BRAKE_HAND_BRAKE)
                {
                    this.JoinTreeNode(OptionsInvoker.nextValues[parentVersion], !propStoreLength);
                    return;
                }
                if (parentVersion == GlobalEntityEnum.LIGHT_IRS_ADR || parentVersion == GlobalEntityEnum.LIGHT_IRS_IR || parentVersion == GlobalEntityEnum.LIGHT_IRS_ON_DC)
                {
                    byte propStoreLength2 = (byte)(propStoreLength ? 187 : 170);
                    this.JoinTreeNode(OptionsInvoker.nextValues[parentVersion], propStoreLength2);
                    return;
                }
                if (parentVersion == GlobalEntityEnum.LDG_CHOCKS_MODE)
                {
                    this.syncObject = propStoreLength;
                    return;
                }
                if (parentVersion == GlobalEntityEnum.LDG_FLOODS_MODE)
                {
                    this.parentMessage = propStoreLength;
                    return;
                }
                if (OptionsInvoker.nextValues.ContainsKey(parentVersion))
                {
                    this.JoinTreeNode(OptionsInvoker.nextValues[parentVersion], propStoreLength);
                }
            }
            /// <summary>
            /// Writes a float big-endian at the given offset. BitConverter gives machine byte
            /// order, which is reversed here; on a little-endian machine 1.0f becomes 3F 80 00 00.
            /// </summary>
            private void EnableMenuItem(byte[] parentVersion, int propStoreLength, float keywordsMap)
            {
                Array.Copy(BitConverter.GetBytes(keywordsMap).Reverse<byte>().ToArray<byte>(), 0, parentVersion, propStoreLength, 4);
            }
            /// <summary>
            /// Gauge entry point; entities without a primary definition are ignored. With
            /// keywordsMap true, an unchanged cached value is not resent. ChangePage passes false
            /// to force a resend.
            /// </summary>
            internal void CleanComponent(GlobalEntityEnum parentVersion, double propStoreLength, bool keywordsMap = true)
            {
                if (!OptionsInvoker.logID.ContainsKey(parentVersion))
                {
                    return;
                }
                lock (this.firstLine)
                {
                    if (this.firstLine.ContainsKey(parentVersion) && this.firstLine[parentVersion] == propStoreLength && keywordsMap)
                    {
                        return;
                    }
                }
                OptionsInvoker.ReferenceConverter propStoreLength2 = OptionsInvoker.logID[parentVersion];
                this.CleanComponent(parentVersion, propStoreLength2, propStoreLength);
                if (OptionsInvoker.queryEnabled.ContainsKey(parentVersion))
                {
                    this.CleanComponent(parentVersion, OptionsInvoker.queryEnabled[parentVersion], propStoreLength);
                }
            }
            /// <summary>
            /// Only display brightness reacts here. On a power change the cached brightness is
            /// resent, and CleanComponent then sends 100 or the real value depending on
            /// childCancel.
            /// </summary>
            public void ChangePage(GlobalEntityId parentVersion, bool propStoreLength, bool keywordsMap)
            {
                GlobalEntityEnum globalEntityEnum = (GlobalEntityEnum)parentVersion.GetId();
                if (globalEntityEnum == GlobalEntityEnum.GAUGE_DISPLAY_BRIGHTNESS)
                {
                    if (this.childCancel != propStoreLength)
                    {
                        this.childCancel = propStoreLength;
                        double brightness;
                        bool cached;
                        lock (this.firstLine)
                        {
                            cached = this.firstLine.TryGetValue(GlobalEntityEnum.GAUGE_DISPLAY_BRIGHTNESS, out brightness);
                        }
                        if (cached)
                        {
                            this.CleanComponent(GlobalEntityEnum.GAUGE_DISPLAY_BRIGHTNESS, brightness, false);
                        }
                    }
                }
            }

            /// <summary>
            /// Most gauges send one float at payload byte 8. Paired gauges send both members at 8
            /// and 12, and only once both have a value. When display brightness has no power
            /// (childCancel false), 100 is sent in place of the value. The cache is updated after
            /// the frame is queued, except for paired gauges, which store the new value first.
            /// </summary>
            private void CleanComponent(GlobalEntityEnum parentVersion, OptionsInvoker.ReferenceConverter propStoreLength, double keywordsMap)
            {
                // Gauge frame: tag in bytes 2–4, size byte from the definition in 5, board and
                // node in 6 and 7, and floats from byte 8.
                byte[] array = this.DetachWindow();
                array[2] = 78;
                array[3] = 82;
                array[4] = 77;
                array[5] = propStoreLength.keywordsMap;
                array[6] = propStoreLength.parentVersion;
                array[7] = propStoreLength.propStoreLength;

                switch (parentVersion)
                {
                    case GlobalEntityEnum.GAUGE_STANDBY_ASI_KNOTS:
                    case GlobalEntityEnum.GAUGE_STANDBY_ALT_FT:
                    case GlobalEntityEnum.GAUGE_STANDBY_VSI_100FPM:
                    case GlobalEntityEnum.NAVIGATION_ADIRS_ADIRU_IR_TRACK_MINUTE:
                    case GlobalEntityEnum.GAUGE_DISPLAY_BRIGHTNESS:
                        {
                            this.EnableMenuItem(array, 8, (float)((parentVersion == GlobalEntityEnum.GAUGE_DISPLAY_BRIGHTNESS && !childCancel) ? 100.0 : keywordsMap));
                            break;
                        }
                    case GlobalEntityEnum.GAUGE_STANDBY_MINIMUM_PCT:
                        // Scaled by 1/1000; for example, 500 becomes 0.5.
                        this.EnableMenuItem(array, 8, (float)keywordsMap / 1000f);
                        break;
                    case GlobalEntityEnum.GAUGE_CDU_LIGHTS_BRIGHTNESS:
                        this.EnableMenuItem(array, 8, (float)keywordsMap);
                        this.EnableMenuItem(array, 12, (float)keywordsMap);
                        break;
                    case GlobalEntityEnum.GAUGE_STANDBY_HORIZON_ATT_DEG:
                    case GlobalEntityEnum.GAUGE_STANDBY_VSI_GAUGE_PCT:
                        lock (this.firstLine)
                        {
                            this.firstLine[parentVersion] = keywordsMap;
                        }
                        // Both members of the pair must be cached. The test !(!a | !b) means a and
                        // b.
                        if (!(!this.firstLine.ContainsKey(GlobalEntityEnum.GAUGE_STANDBY_VSI_GAUGE_PCT) | !this.firstLine.ContainsKey(GlobalEntityEnum.GAUGE_STANDBY_HORIZON_ATT_DEG)))
                        {
                            this.EnableMenuItem(array, 8, (float)this.firstLine[GlobalEntityEnum.GAUGE_STANDBY_HORIZON_ATT_DEG]);
                            this.EnableMenuItem(array, 12, (float)this.firstLine[GlobalEntityEnum.GAUGE_STANDBY_VSI_GAUGE_PCT]);
                        }
                        else
                        {
                            return;
                        }
                        break;
                    case GlobalEntityEnum.GAUGE_STANDBY_HORIZON_TERRAIN_PX:
                    case GlobalEntityEnum.GAUGE_STANDBY_HORIZON_HEADING:
                        lock (this.firstLine)
                        {
                            this.firstLine[parentVersion] = keywordsMap;
                        }
                        if (!(!this.firstLine.ContainsKey(GlobalEntityEnum.GAUGE_STANDBY_HORIZON_TERRAIN_PX) | !this.firstLine.ContainsKey(GlobalEntityEnum.GAUGE_STANDBY_HORIZON_HEADING)))
                        {
                            this.EnableMenuItem(array, 8, (float)this.firstLine[GlobalEntityEnum.GAUGE_STANDBY_HORIZON_HEADING]);
                            this.EnableMenuItem(array, 12, (float)this.firstLine[GlobalEntityEnum.GAUGE_STANDBY_HORIZON_TERRAIN_PX]);
                        }
                        else
                        {
                            return;
                        }
                        break;
                    case GlobalEntityEnum.GAUGE_STANDBY_HORIZON_CHEVRON_PCT:
                    case GlobalEntityEnum.GAUGE_STANDBY_HORIZON_BALL_PCT:
                        lock (this.firstLine)
                        {
                            this.firstLine[parentVersion] = keywordsMap;
                        }
                        if (!(!this.firstLine.ContainsKey(GlobalEntityEnum.GAUGE_STANDBY_HORIZON_CHEVRON_PCT) | !this.firstLine.ContainsKey(GlobalEntityEnum.GAUGE_STANDBY_HORIZON_BALL_PCT)))
                        {
                            this.EnableMenuItem(array, 8, (float)this.firstLine[GlobalEntityEnum.GAUGE_STANDBY_HORIZON_CHEVRON_PCT]);
                            this.EnableMenuItem(array, 12, (float)this.firstLine[GlobalEntityEnum.GAUGE_STANDBY_HORIZON_BALL_PCT]);
                        }
                        else
                        {
                            return;
                        }
                        break;
                    default:
                        // Other entities send nothing and leave the cache unchanged.
                        return;
                }
                this.DetachMethod(array);
                lock (this.firstLine)
                {
                    this.firstLine[parentVersion] = keywordsMap;
                }
            }
            /// <summary>
            /// Numeric or text output. It does nothing for unseen nodes or while light test is
            /// active, and -1 sends an all-zero value. Digits become segment codes from the right:
            /// the rightmost digit uses the category table when one is set, and each other digit
            /// uses its dictionary code shifted 8 bits per position, plus shift. For example, flaps
            /// value 42 becomes "042", putting units, tens and hundreds in frame bytes 15, 14 and
            /// 13.
            /// </summary>
            internal void DisposeMenuItem(GlobalEntityEnum parentVersion, int propStoreLength)
            {
                if (!OptionsInvoker.nextValues.ContainsKey(parentVersion))
                {
                    return;
                }
                char[] array = null;
                Dictionary<char, int> dictionary = null;
                Dictionary<char, ulong> category = null;
                OptionsInvoker.ReferenceConverter propStoreLength2 = OptionsInvoker.nextValues[parentVersion];
                byte b = propStoreLength2.propStoreLength;
                byte b2 = propStoreLength2.parentVersion;
                int shift = 0;
                if (!this.queryHandle.ContainsKey(b2) || !this.queryHandle[b2].Contains(b))
                {
                    return;
                }
                if (this.namesHandle)
                {
                    return;
                }
                ulong num = 0uL;
                if (propStoreLength != -1)
                {
                    switch (parentVersion)
                    {
                        case GlobalEntityEnum.PACK_CONFIRMATION_STAB_TRIM:
                        case GlobalEntityEnum.PACK_CONFIRMATION_FLAPS:
                        case GlobalEntityEnum.PACK_CONFIRMATION_GEAR:
                            array = propStoreLength.ToString().PadLeft(3, '0').ToArray<char>();
                            dictionary = OptionsInvoker.logCache;
                            break;
                        case GlobalEntityEnum.PACK_DEGRADATION_PERCENT:
                            array = propStoreLength.ToString().PadLeft(5, '0').ToArray<char>();
                            dictionary = OptionsInvoker.generatorHeader;
                            category = OptionsInvoker.queryCount;
                            break;
                        case GlobalEntityEnum.FUEL_WEIGHT_KGS:
                            // Fuel uses the absolute value. Sign flags are added above the digits,
                            // and the digit codes are shifted 4 bits further.
                            array = Math.Abs(propStoreLength).ToString().PadLeft(4, '0').ToArray<char>();
                            if (propStoreLength > 0)
                            {
                                num |= 137977921536uL;
                            }
                            else
                            {
                                if (propStoreLength < 0)
                                {
                                    num |= 536870912uL;
                                }
                            }
                            dictionary = OptionsInvoker.generatorHeader;
                            category = OptionsInvoker.categoryCollection;
                            shift = 4;
                            break;
                        case GlobalEntityEnum.PACK_ECAM_STATUS_SELECT:
                            // The value is kept so PublishMenuItem can resend it while blinking.
                            this.nextLock = new int?(propStoreLength);
                            array = propStoreLength.ToString().PadLeft(3, '0').ToArray<char>();
                            if (propStoreLength < 100)
                            {
                                num = 131072uL;
                            }
                            // While chocks mode (checked first) or floods mode is set and
                            // BeldaLor.util.blink(2) is true, extra segment bits are added.
                            if (this.syncObject && BeldaLor.util.blink(2))
                            {
                                num |= 2000381018112uL;
                            }
                            else if (this.parentMessage && BeldaLor.util.blink(2))
                            {
                                num |= 2060510560256uL;
                            }
                            dictionary = OptionsInvoker.generatorHeader;
                            category = OptionsInvoker.idHeader;
                            break;
                        case GlobalEntityEnum.FCU_ACCEL_ALT_FT:
                        case GlobalEntityEnum.FCU_THR_RED_ALT_FT:
                        case GlobalEntityEnum.FCU_ENG_OUT_ACCEL_ALT_FT:
                        case GlobalEntityEnum.FCU_TRANS_ALT_FT:
                            {
                                if (propStoreLength == -1)
                                {
                                    this.addressCollection.BatchBuildStub = "";
                                }
                                else
                                {
                                    // Text displays: the value in hundredths is passed to the
                                    // resource format with the invariant culture, so 1250 passes
                                    // 12.5. The resulting text is then encoded into a segment
                                    // bitmap.
                                    this.addressCollection.BatchBuildStub = string.Format(CultureInfo.InvariantCulture, Resources.STRING_SPEED_TENTHS, (double)propStoreLength / 100.0);
                                }
                                byte[] array2 = this.GenerateTextFile(propStoreLength2);
                                propStoreLength2.DisconnectTextFile(array2, this.addressCollection.SearchConnection);
                                this.DetachMethod(array2);
                                return;
                            }
                        case GlobalEntityEnum.FLTMGMT_FLIGHTNO:
                            {
                                if (propStoreLength == -1)
                                {
                                    this.uri.BatchBuildStub = "";
                                }
                                else
                                {
                                    this.uri.BatchBuildStub = string.Format(Resources.FLIGHTNO__D4, propStoreLength);
                                }
                                byte[] array3 = this.GenerateTextFile(propStoreLength2);
                                propStoreLength2.DisconnectTextFile(array3, this.uri.SearchConnection);
                                this.DetachMethod(array3);
                                return;
                            }
                        case GlobalEntityEnum.CDU_FIELD_LEFT_SELECTED_KEY:
                        case GlobalEntityEnum.CDU_FIELD_LEFT_REPEAT_COUNT:
                            // Paired values are stored as they arrive. The display is sent only
                            // once both halves are known, and after that on every change of either
                            // half.
                            this.nameAvailable[parentVersion] = (double)propStoreLength;
                            if (this.nameAvailable.ContainsKey(GlobalEntityEnum.CDU_FIELD_LEFT_REPEAT_COUNT) && this.nameAvailable.ContainsKey(GlobalEntityEnum.CDU_FIELD_LEFT_SELECTED_KEY))
                            {
                                this.EnableStream((int)this.nameAvailable[GlobalEntityEnum.CDU_FIELD_LEFT_REPEAT_COUNT], (int)this.nameAvailable[GlobalEntityEnum.CDU_FIELD_LEFT_SELECTED_KEY], propStoreLength2);
                            }
                            return;
                        case GlobalEntityEnum.CDU_FIELD_RIGHT_SELECTED_KEY:
                        case GlobalEntityEnum.CDU_FIELD_RIGHT_REPEAT_COUNT:
                            this.nameAvailable[parentVersion] = (double)propStoreLength;
                            if (this.nameAvailable.ContainsKey(GlobalEntityEnum.CDU_FIELD_RIGHT_REPEAT_COUNT) && this.nameAvailable.ContainsKey(GlobalEntityEnum.CDU_FIELD_RIGHT_SELECTED_KEY))
                            {
                                this.EnableStream((int)this.nameAvailable[GlobalEntityEnum.CDU_FIELD_RIGHT_REPEAT_COUNT], (int)this.nameAvailable[GlobalEntityEnum.CDU_FIELD_RIGHT_SELECTED_KEY], propStoreLength2);
                            }
                            return;
                        case GlobalEntityEnum.CDU_SINGLE_KEY_MODE:
                        case GlobalEntityEnum.CDU_SINGLE_KEY_VALUE:
                            this.nameAvailable[parentVersion] = (double)propStoreLength;
                            if (this.nameAvailable.ContainsKey(GlobalEntityEnum.CDU_SINGLE_KEY_MODE) && this.nameAvailable.ContainsKey(GlobalEntityEnum.CDU_SINGLE_KEY_VALUE))
                            {
                                this.DisposeResource((RMPDisplayMode)this.nameAvailable[GlobalEntityEnum.CDU_SINGLE_KEY_MODE], (int)this.nameAvailable[GlobalEntityEnum.CDU_SINGLE_KEY_VALUE], propStoreLength2);
                            }
                            return;
                        case GlobalEntityEnum.CDU_SUPERKEY_TYPE:
                        case GlobalEntityEnum.CDU_SUPERKEY_VALUE:
                            this.nameAvailable[parentVersion] = (double)propStoreLength;
                            if (this.nameAvailable.ContainsKey(GlobalEntityEnum.CDU_SUPERKEY_TYPE) && this.nameAvailable.ContainsKey(GlobalEntityEnum.CDU_SUPERKEY_VALUE))
                            {
                                this.DisposeResource((RMPDisplayMode)this.nameAvailable[GlobalEntityEnum.CDU_SUPERKEY_TYPE], (int)this.nameAvailable[GlobalEntityEnum.CDU_SUPERKEY_VALUE], propStoreLength2);
                            }
                            return;
                        case GlobalEntityEnum.CDU_MULTIKEY_TYPE:
                        case GlobalEntityEnum.CDU_MULTIKEY_VALUE:
                            this.nameAvailable[parentVersion] = (double)propStoreLength;
                            if (this.nameAvailable.ContainsKey(GlobalEntityEnum.CDU_MULTIKEY_TYPE) && this.nameAvailable.ContainsKey(GlobalEntityEnum.CDU_MULTIKEY_VALUE))
                            {
                                this.DisposeResource((RMPDisplayMode)this.nameAvailable[GlobalEntityEnum.CDU_MULTIKEY_TYPE], (int)this.nameAvailable[GlobalEntityEnum.CDU_MULTIKEY_VALUE], propStoreLength2);
                            }
                            return;
                        case GlobalEntityEnum.CDU_FIELDKEY_TYPE:
                        case GlobalEntityEnum.CDU_FIELDKEY_VALUE:
                            this.nameAvailable[parentVersion] = (double)propStoreLength;
                            if (this.nameAvailable.ContainsKey(GlobalEntityEnum.CDU_FIELDKEY_TYPE) && this.nameAvailable.ContainsKey(GlobalEntityEnum.CDU_FIELDKEY_VALUE))
                            {
                                this.DisposeResource((RMPDisplayMode)this.nameAvailable[GlobalEntityEnum.CDU_FIELDKEY_TYPE], (int)this.nameAvailable[GlobalEntityEnum.CDU_FIELDKEY_VALUE], propStoreLength2);
                            }
                            return;
                        case GlobalEntityEnum.CDU_FIELD_LEFT_TYPE:
                        case GlobalEntityEnum.CDU_FIELD_LEFT_VALUE:
                        case GlobalEntityEnum.CDU_FIELD_RIGHT_TYPE:
                        case GlobalEntityEnum.CDU_FIELD_RIGHT_VALUE:
                        case GlobalEntityEnum.MFD_FMC_FLTPHASE_NORMALTX:
                        case GlobalEntityEnum.MFD_FMC_FLTPHASE_MINIMUMTX:
                            // These entities send nothing.
                            return;
                        default:
                            return;
                    }
                    int num2 = 0;
                    // Walks from the last character; num2 grows by 8 bits per position.
                    for (int i = array.Length - 1; i >= 0; i--)
                    {
                        if (num2 == 0 && category != null)
                        {
                            if (category.ContainsKey(array[i]))
                            {
                                num += category[array[i]];
                            }
                        }
                        else
                        {
                            if (dictionary.ContainsKey(array[i]))
                            {
                                num += (ulong)dictionary[array[i]] << shift + num2;
                            }
                        }
                        num2 += 8;
                    }
                }
                byte[] array4 = this.GenerateTextFile(propStoreLength2);
                propStoreLength2.DisconnectTextFile(array4, num);
                this.DetachMethod(array4);
            }
        /// <summary>
        /// Formats a frequency-style text from a value in tenths and a repeat count; for example,
        /// 1215 passes 121 and 5. Values of 10000 and above use the integral format, and -1 blanks
        /// the display.
        /// </summary>
        private void EnableStream(int parentVersion, int propStoreLength, OptionsInvoker.ReferenceConverter keywordsMap)
            {
                if (propStoreLength == -1)
                {
                    this.lastPropStore.BatchBuildStub = "";
                }
                else
                {
                    if (propStoreLength < 10000)
                    {
                        this.lastPropStore.BatchBuildStub = string.Format(Resources.STRING_FREQUENCY, propStoreLength / 10, propStoreLength % 10, parentVersion);
                    }
                    else
                    {
                        this.lastPropStore.BatchBuildStub = string.Format(Resources.STRING_FREQUENCY_INTEGRAL, propStoreLength / 10, propStoreLength % 10, parentVersion);
                    }
                }
                byte[] array = this.GenerateTextFile(keywordsMap);
                keywordsMap.DisconnectTextFile(array, this.lastPropStore.SearchConnection);
                this.DetachMethod(array);
            }
            /// <summary>
            /// Formats the text for one display mode. FREQ_VALUE 118250 passes 118 and 250;
            /// INCREMENT_VALUE 25 passes 0.25. A mode not listed keeps the previous text.
            /// </summary>
            private void DisposeResource(RMPDisplayMode parentVersion, int propStoreLength, OptionsInvoker.ReferenceConverter keywordsMap)
            {
                byte[] array = this.GenerateTextFile(keywordsMap);
                switch (parentVersion)
                {
                    case RMPDisplayMode.STRIP:
                        this.filterID.BatchBuildStub = "";
                        break;
                    case RMPDisplayMode.FMC_VALUE:
                        this.filterID.BatchBuildStub = string.Format(Resources.FSTRING_FMCFQ, propStoreLength);
                        break;
                    case RMPDisplayMode.INCREMENT_VALUE:
                        this.filterID.BatchBuildStub = string.Format(CultureInfo.InvariantCulture, Resources.STRING_INCREMENT, (double)propStoreLength / 100.0);
                        break;
                    case RMPDisplayMode.FREQ_VALUE:
                        this.filterID.BatchBuildStub = string.Format(Resources.STRING_FREQUENCY_RMP, propStoreLength / 1000, propStoreLength % 1000);
                        break;
                    case RMPDisplayMode.FLIGHT_NUMBER:
                        this.filterID.BatchBuildStub = Resources.VHP_63;
                        break;
                }
                keywordsMap.DisconnectTextFile(array, this.filterID.SearchConnection);
                this.DetachMethod(array);
            }
            /// <summary>
            /// Timed work, called from QueueType.process. If no frame has arrived within 10 s of
            /// init, init is restarted, which resets its start time, so this repeats every 10 s
            /// until a frame comes. Otherwise it restores numeric outputs after light test, resends
            /// the ECAM status every 0.5 s while blinking, and sends each light-test pattern whose
            /// step changed.
            /// </summary>
            internal override void PublishMenuItem()
            {
                if (!this.propStoreMap && this.generatorAvailable != DateTime.MinValue && (DateTime.Now.Subtract(this.generatorAvailable).TotalSeconds >= 10.0))
                {
                    Log.log(Resources.SERDRIVER_PROSIMSERIALDRIVER, Resources.GUARANTEE2, false);
                    this.SearchDomain();
                    this.InsertFile();
                    return;
                }
                if (this.syncObjectID != DateTime.MinValue && DateTime.Now.CompareTo(this.syncObjectID) > 0)
                {
                    this.GenerateFile();
                }
                if (DateTime.Now.CompareTo(this.windowInitialized) > 0 && this.nextLock != null)
                {
                    // The next resend is allowed 0.5 s later, even when no blink mode is set.
                    this.windowInitialized = DateTime.Now.AddSeconds(0.5);
                    if (this.syncObject || this.parentMessage)
                    {
                        this.DisposeMenuItem(GlobalEntityEnum.PACK_ECAM_STATUS_SELECT, (int)this.nextLock);
                    }
                }
                if (this.namesHandle)
                {
                    // Only patterns whose step changed are sent. The first call after light test
                    // starts sends all of them, because their steps were set to -1.
                    foreach (OptionsInvoker.PaneInfo current in OptionsInvoker.containerHandle.Where(new Func<OptionsInvoker.PaneInfo, bool>(this.ConnectRegistry)))
                    {
                        byte[] array = this.DetachWindow();
                        array[2] = 78;
                        array[3] = 82;
                        array[4] = 77;
                        byte b = 1;
                        if (OptionsInvoker.firstWindow.ContainsKey(current.parentVersion) && OptionsInvoker.firstWindow[current.parentVersion].ContainsKey((int)current.propStoreLength))
                        {
                            b = (byte)OptionsInvoker.firstWindow[current.parentVersion][(int)current.propStoreLength];
                        }
                        array[5] = b;
                        array[6] = current.parentVersion;
                        array[7] = current.propStoreLength;

                        // Each number is a bit in the payload; for example, 19 sets bit 3 of byte
                        // 10.
                        int[] array2 = current.activePath[current.dataAvailable];
                        for (int i = 0; i < array2.Length; i++)
                        {
                            int num = array2[i];
                            int num2 = 8 + num / 8;
                            int num3 = num % 8;
                            array[num2] |= (byte)(1 << num3);
                        }
                        this.DetachMethod(array);
                    }
                }
            }
            /// <summary>
            /// Step test for one pattern, using the time since light test started.
            /// </summary>
            private bool ConnectRegistry(OptionsInvoker.PaneInfo parentVersion)
            {
                return parentVersion.BatchBuildStub(DateTime.Now.Subtract(this.nodeAvailable).TotalSeconds);
            }
        }
        /// <summary>
        /// A fixed panel using 60-byte frames. Outputs are written in place into the persistent
        /// frame, with change detection. Inputs arrive as a bitmap copied out of each received
        /// frame.
        /// </summary>
        private sealed class PathHelper : QueueType.ControlEventArgs
        {
            /// <summary>
            /// Byte offset of the lamp bits in the output frame.
            /// </summary>
            private int filterSet;
            /// <summary>
            /// Offset in received frames where the input bitmap starts.
            /// </summary>
            private int uriInitialized;
            /// <summary>
            /// Length of the input bitmap.
            /// </summary>
            private int idPosition;
            /// <summary>
            /// Last raw received frame. getGlobalInput reads bytes 6–13 from it.
            /// </summary>
            internal byte[] generatorInstance;
            /// <summary>
            /// Copy of the input bitmap; null until the first frame and again after a disconnect.
            /// </summary>
            internal byte[] colorMap;
            internal PathHelper(string parentVersion, int propStoreLength, int keywordsMap, int dataAvailable)
                : base(parentVersion, 60, 64, 0)
            {
                this.generatorInstance = new byte[256];
                this.filterSet = propStoreLength;
                this.uriInitialized = keywordsMap;
                this.idPosition = dataAvailable;
            }
            /// <summary>
            /// Dropping the bitmap makes getGlobalInput return null until data arrives again.
            /// </summary>
            public override void PublishConfig(ContextDictionary.TemplateConverter parentVersion)
            {
                base.PublishConfig(parentVersion);
                this.colorMap = null;
            }
            /// <summary>
            /// The bitmap is allocated once and overwritten with each frame. The raw frame is kept
            /// as received.
            /// </summary>
            internal override void ConnectCommand(byte[] parentVersion)
            {
                base.ConnectCommand(parentVersion);
                if (this.colorMap == null)
                {
                    this.colorMap = new byte[this.idPosition];
                }
                Array.Copy(parentVersion, this.uriInitialized, this.colorMap, 0, this.colorMap.Length);
                this.generatorInstance = parentVersion;
            }
            /// <summary>
            /// Big-endian readers and writers for the output frame; the writers also set the dirty
            /// flag.
            /// </summary>
            private int SplitPath(int parentVersion)
            {
                return (int)this.keywordsMap[parentVersion] << 24 | (int)this.keywordsMap[parentVersion + 1] << 16 | (int)this.keywordsMap[parentVersion + 2] << 8 | (int)this.keywordsMap[parentVersion + 3];
            }
            private uint DeploySolution(int parentVersion)
            {
                return (uint)((uint)this.keywordsMap[parentVersion] << 24 | (uint)this.keywordsMap[parentVersion + 1] << 16 | (uint)this.keywordsMap[parentVersion + 2] << 8 | (uint)this.keywordsMap[parentVersion + 3]);
            }
            private void TestBookmark(int parentVersion, uint propStoreLength)
            {
                this.keywordsMap[parentVersion] = (byte)(propStoreLength >> 24);
                this.keywordsMap[parentVersion + 1] = (byte)(propStoreLength >> 16 & 255U);
                this.keywordsMap[parentVersion + 2] = (byte)(propStoreLength >> 8 & 255U);
                this.keywordsMap[parentVersion + 3] = (byte)(propStoreLength & 255U);
                this.managerLength = true;
            }
            private void SortCondition(int parentVersion, int propStoreLength)
            {
                this.keywordsMap[parentVersion] = (byte)(propStoreLength >> 24);
                this.keywordsMap[parentVersion + 1] = (byte)(propStoreLength >> 16 & 255);
                this.keywordsMap[parentVersion + 2] = (byte)(propStoreLength >> 8 & 255);
                this.keywordsMap[parentVersion + 3] = (byte)(propStoreLength & 255);
                this.managerLength = true;
            }
            private ushort UnregisterProcess(int parentVersion)
            {
                return (ushort)((int)this.keywordsMap[parentVersion] << 8 | (int)this.keywordsMap[parentVersion + 1]);
            }
            private short ProcessAssistant(int parentVersion)
            {
                return (short)((int)this.keywordsMap[parentVersion] << 8 | (int)this.keywordsMap[parentVersion + 1]);
            }
            private void ExitDisk(int parentVersion, ushort propStoreLength)
            {
                this.keywordsMap[parentVersion] = (byte)(propStoreLength >> 8);
                this.keywordsMap[parentVersion + 1] = (byte)(propStoreLength & 255);
                this.managerLength = true;
            }
            private void CheckEditor(int parentVersion, short propStoreLength)
            {
                this.keywordsMap[parentVersion] = (byte)(propStoreLength >> 8);
                this.keywordsMap[parentVersion + 1] = (byte)(propStoreLength & 255);
                this.managerLength = true;
            }
            /// <summary>
            /// The SelectClient overloads write and mark the frame dirty only when the stored bytes
            /// differ. Writing the same value every cycle therefore queues nothing.
            /// </summary>
            internal void SelectClient(int parentVersion, ushort propStoreLength)
            {
                if (this.UnregisterProcess(parentVersion) != propStoreLength)
                {
                    this.ExitDisk(parentVersion, propStoreLength);
                }
            }
            internal void SelectClient(int parentVersion, short propStoreLength)
            {
                if (this.ProcessAssistant(parentVersion) != propStoreLength)
                {
                    this.CheckEditor(parentVersion, propStoreLength);
                }
            }
            internal void SelectClient(int parentVersion, uint propStoreLength)
            {
                if (this.DeploySolution(parentVersion) != propStoreLength)
                {
                    this.TestBookmark(parentVersion, propStoreLength);
                }
            }
            internal void SelectClient(int parentVersion, int propStoreLength)
            {
                if (this.SplitPath(parentVersion) != propStoreLength)
                {
                    this.SortCondition(parentVersion, propStoreLength);
                }
            }
            /// <summary>
            /// The stored byte is compared as a signed value, so -1 and 255 count as equal.
            /// </summary>
            internal void SelectClient(int parentVersion, sbyte propStoreLength)
            {
                if ((sbyte)this.keywordsMap[parentVersion] != propStoreLength)
                {
                    this.keywordsMap[parentVersion] = (byte)propStoreLength;
                    this.managerLength = true;
                }
            }
            internal void SelectClient(int parentVersion, byte propStoreLength)
            {
                if (this.keywordsMap[parentVersion] != propStoreLength)
                {
                    this.keywordsMap[parentVersion] = propStoreLength;
                    this.managerLength = true;
                }
            }
            /// <summary>
            /// Forces a resend of the whole frame.
            /// </summary>
            public void RebuildDockingPane()
            {
                this.managerLength = true;
            }
            /// <summary>
            /// Sets or clears one lamp bit without marking the frame dirty; callers follow with
            /// RebuildDockingPane. For example, bit 13 with filterSet 40 changes byte 41, mask
            /// 0x20.
            /// </summary>
            internal void SearchEditor(int parentVersion, bool propStoreLength)
            {
                int num = parentVersion / 8;
                int num2 = parentVersion % 8;
                num += this.filterSet;
                if (propStoreLength)
                {
                    this.keywordsMap[num] = (byte)(this.keywordsMap[num] | (byte)(1 << num2));
                    return;
                }
                this.keywordsMap[num] = (byte)(this.keywordsMap[num] & (byte)(~(byte)(1 << num2)));
            }
            /// <summary>
            /// Active-low: returns true when the input bit is cleared. colorMap must be set.
            /// </summary>
            internal bool TestPane(int parentVersion)
            {
                int num = parentVersion / 8;
                int num2 = parentVersion % 8;
                return (this.colorMap[num] & 1 << num2) == 0;
            }
            /// <summary>
            /// Sends a mode frame at once, without the queue. The tag goes into bytes 2–4, and byte
            /// 5 becomes 0 when the flag is true and 1 when it is false. The frame lock keeps
            /// SavePackage out meanwhile. Byte 5 is restored afterwards; bytes 2–4 keep the tag
            /// until SavePackage writes its own.
            /// </summary>
            internal void OrderServer(bool parentVersion)
            {
                lock (this.keywordsMap)
                {
                    byte b = this.keywordsMap[5];
                    this.keywordsMap[2] = 77;
                    this.keywordsMap[3] = 79;
                    this.keywordsMap[4] = 68;
                    this.keywordsMap[5] = (parentVersion ? ((byte)0) : ((byte)1));
                    this.Print(this.keywordsMap);
                    this.keywordsMap[5] = b;
                    Log.log(Resources.SERDRIVER_PROSIMSERIALDRIVER, Resources.MODEMSG_S + (parentVersion ? Resources.IO : Resources.US), false);
                }
            }
            /// <summary>
            /// Sends one of two fixed command frames at once, chosen by the flag. A fresh frame is
            /// used, so the persistent one is left untouched.
            /// </summary>
            internal void UnregisterAddin(bool parentVersion)
            {
                byte[] array = this.DetachWindow();
                if (parentVersion)
                {
                    array[2] = 66;
                    array[3] = 82;
                    array[4] = 84;
                }
                else
                {
                    array[2] = 68;
                    array[3] = 73;
                    array[4] = 77;
                }
                this.Print(array);
            }
        }
        /// <summary>
        /// Text-to-segment encoder. BatchBuildStub takes a string, removes the dots and records a
        /// dot flag for each. SearchConnection then builds an 8-byte bitmap in which each
        /// activePath entry (bit → {position, segment}) is set when that position's character
        /// lights that segment.
        /// </summary>
        private class SolutionTable
        {
            /// <summary>
            /// The text with dots removed.
            /// </summary>
            private string parentVersion = "";
            /// <summary>
            /// Dot flag per position, for five positions.
            /// </summary>
            private bool[] propStoreLength = new bool[5];
            #region SegmentEnum enum
            /// <summary>
            /// Seven segments A–G, the dot (value 7), and five extra segments S1–S5 (values 8–12).
            /// </summary>
            protected enum SegmentEnum
            {
                A,
                B,
                C,
                D,
                E,
                F,
                G,
                Dot,
                S1,
                S2,
                S3,
                S4,
                S5
            }
            #endregion

            /// <summary>
            /// Default character table. Characters not listed light nothing.
            /// </summary>
            protected Dictionary<char, SegmentEnum[]> keywordsMap = new Dictionary<char, SegmentEnum[]>
			{
				{
					' ',
					new SegmentEnum[0]
				},
				{
					'0',
					new SegmentEnum[]
					{
						SegmentEnum.A,
						SegmentEnum.D,
						SegmentEnum.E,
						SegmentEnum.F,
						SegmentEnum.B,
						SegmentEnum.C
					}
				},
				{
					'1',
					new SegmentEnum[]
					{
						SegmentEnum.B,
						SegmentEnum.C
					}
				},
				{
					'2',
					new SegmentEnum[]
					{
						SegmentEnum.A,
						SegmentEnum.B,
						SegmentEnum.G,
						SegmentEnum.E,
						SegmentEnum.D
					}
				},
				{
					'3',
					new SegmentEnum[]
					{
						SegmentEnum.A,
						SegmentEnum.B,
						SegmentEnum.G,
						SegmentEnum.C,
						SegmentEnum.D
					}
				},
				{
					'4',
					new SegmentEnum[]
					{
						SegmentEnum.F,
						SegmentEnum.G,
						SegmentEnum.B,
						SegmentEnum.C
					}
				},
				{
					'5',
					new SegmentEnum[]
					{
						SegmentEnum.A,
						SegmentEnum.F,
						SegmentEnum.G,
						SegmentEnum.C,
						SegmentEnum.D
					}
				},
				{
					'6',
					new SegmentEnum[]
					{
						SegmentEnum.A,
						SegmentEnum.F,
						SegmentEnum.G,
						SegmentEnum.C,
						SegmentEnum.D,
						SegmentEnum.E
					}
				},
				{
					'7',
					new SegmentEnum[]
					{
						SegmentEnum.A,
						SegmentEnum.B,
						SegmentEnum.C
					}
				},
				{
					'8',
					new SegmentEnum[]
					{
						SegmentEnum.A,
						SegmentEnum.B,
						SegmentEnum.C,
						SegmentEnum.D,
						SegmentEnum.E,
						SegmentEnum.F,
						SegmentEnum.G
					}
				},
				{
					'9',
					new SegmentEnum[]
					{
						SegmentEnum.A,
						SegmentEnum.B,
						SegmentEnum.C,
						SegmentEnum.D,
						SegmentEnum.F,
						SegmentEnum.G
					}
				},
				{
					'S',
					new SegmentEnum[]
					{
						SegmentEnum.A,
						SegmentEnum.F,
						SegmentEnum.G,
						SegmentEnum.C,
						SegmentEnum.D
					}
				},
				{
					'E',
					new SegmentEnum[]
					{
						SegmentEnum.A,
						SegmentEnum.D,
						SegmentEnum.E,
						SegmentEnum.F,
						SegmentEnum.G
					}
				},
				{
					'A',
					new SegmentEnum[]
					{
						SegmentEnum.A,
						SegmentEnum.B,
						SegmentEnum.C,
						SegmentEnum.E,
						SegmentEnum.F,
						SegmentEnum.G
					}
				}
			};

            /// <summary>
            /// Per-position tables that replace the default for that position.
            /// </summary>
            protected Dictionary<int, Dictionary<char, SegmentEnum[]>> dataAvailable = new Dictionary<int, Dictionary<char, SegmentEnum[]>>();

            /// <summary>
            /// Bit number → {position, segment number}.
            /// </summary>
            protected Dictionary<int, int[]> activePath = new Dictionary<int, int[]>();
            public string BatchBuildStub
            {
                private get
                {
                    return this.parentVersion;
                }
                // For example, "12.5" stores "125" and sets the dot flag for position 1. A dot at
                // or before the first character sets no flag.
                set
                {
                    this.parentVersion = "";
                    int num = 0;
                    this.propStoreLength = new bool[5];
                    foreach (char current in value)
                    {
                        if (current == '.')
                        {
                            if (num > 0)
                            {
                                this.propStoreLength[num - 1] = true;
                            }
                        }
                        else
                        {
                            this.parentVersion += current.ToString();
                        }
                        num++;
                    }
                }
            }
            private Dictionary<char, SegmentEnum[]> FindSelection(int parentVersion)
            {
                if (!this.dataAvailable.ContainsKey(parentVersion))
                {
                    return this.keywordsMap;
                }
                return this.dataAvailable[parentVersion];
            }
            /// <summary>
            /// Positions past the end of the text read as a space, which lights nothing.
            /// </summary>
            private char AddMenu(int parentVersion)
            {
                if (this.BatchBuildStub.Length <= parentVersion)
                {
                    return ' ';
                }
                return this.BatchBuildStub[parentVersion];
            }
            /// <summary>
            /// A fresh bitmap on each read: bit n sets bit n % 8 of byte n / 8, so bit 53 is byte
            /// 6, bit 5.
            /// </summary>
            public byte[] SearchConnection
            {
                get
                {
                    byte[] array = new byte[8];
                    foreach (KeyValuePair<int, int[]> current in Enumerable.Where<KeyValuePair<int, int[]>>(this.activePath, new Func<KeyValuePair<int, int[]>, bool>(this.CheckActivator)))
                    {
                        int num = current.Key / 8;
                        int num2 = current.Key % 8;
                        array[num] |= (byte)(1 << num2);
                    }
                    return array;
                }
            }
            /// <summary>
            /// Dot segments come from the dot flags, and all other segments from the position's
            /// character table.
            /// </summary>
            private bool LoadMethod(int parentVersion, SegmentEnum propStoreLength)
            {
                if (propStoreLength == SegmentEnum.Dot)
                {
                    return this.propStoreLength[parentVersion];
                }
                char c = this.AddMenu(parentVersion);
                Dictionary<char, SegmentEnum[]> dictionary = this.FindSelection(parentVersion);
                return dictionary.ContainsKey(c) && dictionary[c].Contains(propStoreLength);
            }
            private bool CheckActivator(KeyValuePair<int, int[]> parentVersion)
            {
                return this.LoadMethod(parentVersion.Value[0], (QueueType.SolutionTable.SegmentEnum)parentVersion.Value[1]);
            }
        }
        /// <summary>
        /// One leading position that only shows '1' (as S1), and four digit positions with dots,
        /// mapped to bits 24–55.
        /// </summary>
        private sealed class EditorInfo : QueueType.SolutionTable
        {
            public EditorInfo()
            {
                this.dataAvailable[0] = new Dictionary<char, QueueType.SolutionTable.SegmentEnum[]>
				{
					{
						' ',
						new QueueType.SolutionTable.SegmentEnum[0]
					},
					{
						'1',
						new QueueType.SolutionTable.SegmentEnum[]
						{
							QueueType.SolutionTable.SegmentEnum.S1
						}
					}
				};
                this.activePath = new Dictionary<int, int[]>
				{
					{
						24,
						new int[]
						{
							4,
							3
						}
					},
					{
						25,
						new int[]
						{
							4,
							2
						}
					},
					{
						26,
						new int[]
						{
							4,
							1
						}
					},
					{
						27,
						new int[]
						{
							4,
							0
						}
					},
					{
						29,
						new int[]
						{
							4,
							4
						}
					},
					{
						30,
						new int[]
						{
							4,
							6
						}
					},
					{
						31,
						new int[]
						{
							4,
							5
						}
					},
					{
						32,
						new int[]
						{
							3,
							3
						}
					},
					{
						33,
						new int[]
						{
							3,
							2
						}
					},
					{
						34,
						new int[]
						{
							3,
							1
						}
					},
					{
						35,
						new int[]
						{
							3,
							0
						}
					},
					{
						36,
						new int[]
						{
							2,
							7
						}
					},
					{
						37,
						new int[]
						{
							3,
							4
						}
					},
					{
						38,
						new int[]
						{
							3,
							6
						}
					},
					{
						39,
						new int[]
						{
							3,
							5
						}
					},
					{
						40,
						new int[]
						{
							2,
							3
						}
					},
					{
						41,
						new int[]
						{
							2,
							2
						}
					},
					{
						42,
						new int[]
						{
							2,
							1
						}
					},
					{
						43,
						new int[]
						{
							2,
							0
						}
					},
					{
						45,
						new int[]
						{
							2,
							4
						}
					},
					{
						46,
						new int[]
						{
							2,
							6
						}
					},
					{
						47,
						new int[]
						{
							2,
							5
						}
					},
					{
						48,
						new int[]
						{
							1,
							3
						}
					},
					{
						49,
						new int[]
						{
							1,
							2
						}
					},
					{
						50,
						new int[]
						{
							1,
							1
						}
					},
					{
						51,
						new int[]
						{
							1,
							0
						}
					},
					{
						52,
						new int[]
						{
							0,
							8
						}
					},
					{
						53,
						new int[]
						{
							1,
							4
						}
					},
					{
						54,
						new int[]
						{
							1,
							6
						}
					},
					{
						55,
						new int[]
						{
							1,
							5
						}
					}
				};
            }
        }
        /// <summary>
        /// Six positions on bits 0–55. Positions 1, 2 and 3 also accept 'D', 'N' and 'T', each with
        /// one extra segment, and every position has its own bits for its dot and its extra
        /// segment.
        /// </summary>
        private sealed class RegistryFactory : QueueType.SolutionTable
        {
            public RegistryFactory()
            {
                // Each table is a copy, so these additions leave the base default table unchanged.
                var segSet = new Dictionary<char, SegmentEnum[]>(this.keywordsMap);
                var empty = new Dictionary<char, SegmentEnum[]>(segSet);
                var numeric = new Dictionary<char, SegmentEnum[]>(segSet);
                var alpha = new Dictionary<char, SegmentEnum[]>(segSet);
                empty['D'] = new[]
				{
					SegmentEnum.A,
					SegmentEnum.B,
					SegmentEnum.C,
					SegmentEnum.D,
					SegmentEnum.S2
				};
                alpha['N'] = new[]
				{
					SegmentEnum.E,
					SegmentEnum.F,
					SegmentEnum.S3,
					SegmentEnum.C,
					SegmentEnum.B,
				};
                numeric['T'] = new[]
				{
					SegmentEnum.A,
					SegmentEnum.S4
				};
                this.dataAvailable[1] = empty;
                this.dataAvailable[2] = alpha;
                this.dataAvailable[3] = numeric;
                this.activePath = new Dictionary<int, int[]>
                {
                    {
                     0,
                     new int[] { 0, 7 }
                    },
                    {
                        1,
                        new int[] {1, 7}
                    },
                    {
                        4,
                        new int[] {2, 7}
                    },
                    {
                        5,
                        new int[] {3, 7}
                    },
                    {
                        8,
                        new int[] {5, 3}
                    },
                    {
                        9,
                        new int[] {5, 2}
                    },
                    {
                        10,
                        new int[] {5, 1}
                    },
                    {
                        11,
                        new int[] {5, 0}
                    },
                    {
                        12,
                        new int[] {5, 4}
                    },
                    {
                        13,
                        new int[] {4, 7}
                    },
                    {
                        14,
                        new int[] {5, 6}
                    },
                    {
                        15,
                        new int[] {5, 5}
                    },
                    {
                        16,
                        new int[] {4, 3}
                    },
                    {
                        17,
                        new int[] {4, 2}
                    },
                    {
                        18,
                        new int[] {4, 1}
                    },
                    {
                        19,
                        new int[] {4, 0}
                    },
                    {
                        20,
                        new int[] {4, 4}
                    },
                    {
                        21,
                        new int[] {4, 12}
                    },
                    {
                        22,
                        new int[] {4, 6}
                    },
                    {
                        23,
                        new int[] {4, 5}
                    },
                    {
                        24,
                        new int[] {3, 3}
                    },
                    {
                        25,
                        new int[] {3, 2}
                    },
                    {
                        26,
                        new int[] {3, 1}
                    },
                    {
                        27,
                        new int[] {3, 0}
                    },
                    {
                        28,
                        new int[] {3, 4}
                    },
                    {
                        29,
                        new int[] {3, 11}
                    },
                    {
                        30,
                        new int[] {3, 6}
                    },
                    {
                        31,
                        new int[] {3, 5}
                    },
                    {
                        32,
                        new int[] {2, 3}
                    },
                    {
                        33,
                        new int[] {2, 2}
                    },
                    {
                        34,
                        new int[] {2, 1}
                    },
                    {
                        35,
                        new int[] {2, 0}
                    },
                    {
                        36,
                        new int[] {2, 4}
                    },
                    {
                        37,
                        new int[] {2, 10}
                    },
                    {
                        38,
                        new int[] {2, 6}
                    },
                    {
                        39,
                        new int[] {2, 5}
                    },
                    {
                        40,
                        new int[] {1, 3}
                    },
                    {
                        41,
                        new int[] {1, 2}
                    },
                    {
                        42,
                        new int[] {1, 1}
                    },
                    {
                        43,
                        new int[] {1, 0}
                    },
                    {
                        44,
                        new int[] {1, 4}
                    },
                    {
                        45,
                        new int[] {1, 9}
                    },
                    {
                        46,
                        new int[] {1, 6}
                    },
                    {
                        47,
                        new int[] {1, 5}
                    },
                    {
                        48,
                        new int[] {0, 3}
                    },
                    {
                        49,
                        new int[] {0, 2}
                    },
                    {
                        50,
                        new int[] {0, 1}
                    },
                    {
                        51,
                        new int[] {0, 0}
                    },
                    {
                        52,
                        new int[] {0, 4}
                    },
                    {
                        53,
                        new int[] {0, 8}
                    },
                    {
                        54,
                        new int[] {0, 6}
                    },
                    {
                        55,
                        new int[] {0, 5}
                    }
                
                };
            }
        }
        /// <summary>
        /// Position 0 shows '1' as S2 and '2' as S1. Positions 1–5 are digits with dots, and
        /// positions 1–4 also have an extra segment.
        /// </summary>
        private sealed class ToolboxStack : QueueType.SolutionTable
        {
            public ToolboxStack()
            {
                this.dataAvailable[0] = new Dictionary<char, QueueType.SolutionTable.SegmentEnum[]>
				{
					{
						' ',
						new QueueType.SolutionTable.SegmentEnum[0]
					},
					{
						'1',
						new QueueType.SolutionTable.SegmentEnum[]
						{
							QueueType.SolutionTable.SegmentEnum.S2
						}
					},
					{
						'2',
						new QueueType.SolutionTable.SegmentEnum[]
						{
							QueueType.SolutionTable.SegmentEnum.S1
						}
					}
				};
                this.activePath = new Dictionary<int, int[]>
				{
					{
						8,
						new int[]
						{
							0,
							9
						}
					},
					{
						9,
						new int[]
						{
							1,
							7
						}
					},
					{
						12,
						new int[]
						{
							2,
							7
						}
					},
					{
						13,
						new int[]
						{
							3,
							7
						}
					},
					{
						16,
						new int[]
						{
							5,
							3
						}
					},
					{
						17,
						new int[]
						{
							5,
							2
						}
					},
					{
						18,
						new int[]
						{
							5,
							1
						}
					},
					{
						19,
						new int[]
						{
							5,
							0
						}
					},
					{
						20,
						new int[]
						{
							5,
							4
						}
					},
					{
						21,
						new int[]
						{
							4,
							7
						}
					},
					{
						22,
						new int[]
						{
							5,
							6
						}
					},
					{
						23,
						new int[]
						{
							5,
							5
						}
					},
					{
						24,
						new int[]
						{
							4,
							3
						}
					},
					{
						25,
						new int[]
						{
							4,
							2
						}
					},
					{
						26,
						new int[]
						{
							4,
							1
						}
					},
					{
						27,
						new int[]
						{
							4,
							0
						}
					},
					{
						28,
						new int[]
						{
							4,
							4
						}
					},
					{
						29,
						new int[]
						{
							4,
							12
						}
					},
					{
						30,
						new int[]
						{
							4,
							6
						}
					},
					{
						31,
						new int[]
						{
							4,
							5
						}
					},
					{
						32,
						new int[]
						{
							3,
							3
						}
					},
					{
						33,
						new int[]
						{
							3,
							2
						}
					},
					{
						34,
						new int[]
						{
							3,
							1
						}
					},
					{
						35,
						new int[]
						{
							3,
							0
						}
					},
					{
						36,
						new int[]
						{
							3,
							4
						}
					},
					{
						37,
						new int[]
						{
							3,
							11
						}
					},
					{
						38,
						new int[]
						{
							3,
							6
						}
					},
					{
						39,
						new int[]
						{
							3,
							5
						}
					},
					{
						40,
						new int[]
						{
							2,
							3
						}
					},
					{
						41,
						new int[]
						{
							2,
							2
						}
					},
					{
						42,
						new int[]
						{
							2,
							1
						}
					},
					{
						43,
						new int[]
						{
							2,
							0
						}
					},
					{
						44,
						new int[]
						{
							2,
							4
						}
					},
					{
						45,
						new int[]
						{
							2,
							10
						}
					},
					{
						46,
						new int[]
						{
							2,
							6
						}
					},
					{
						47,
						new int[]
						{
							2,
							5
						}
					},
					{
						48,
						new int[]
						{
							1,
							3
						}
					},
					{
						49,
						new int[]
						{
							1,
							2
						}
					},
					{
						50,
						new int[]
						{
							1,
							1
						}
					},
					{
						51,
						new int[]
						{
							1,
							0
						}
					},
					{
						52,
						new int[]
						{
							1,
							4
						}
					},
					{
						53,
						new int[]
						{
							0,
							8
						}
					},
					{
						54,
						new int[]
						{
							1,
							6
						}
					},
					{
						55,
						new int[]
						{
							1,
							5
						}
					}
				};
            }
        }
        /// <summary>
        /// Four positions using the default table, on bits 0–31, each with its own dot bit.
        /// </summary>
        private sealed class CommandContext : QueueType.SolutionTable
        {
            public CommandContext()
            {
                this.activePath = new Dictionary<int, int[]>
				{
					{
						0,
						new int[]
						{
							3,
							3
						}
					},
					{
						1,
						new int[]
						{
							3,
							2
						}
					},
					{
						2,
						new int[]
						{
							3,
							1
						}
					},
					{
						3,
						new int[]
						{
							3,
							0
						}
					},
					{
						4,
						new int[]
						{
							3,
							9
						}
					},
					{
						5,
						new int[]
						{
							3,
							4
						}
					},
					{
						6,
						new int[]
						{
							3,
							6
						}
					},
					{
						7,
						new int[]
						{
							3,
							5
						}
					},
					{
						8,
						new int[]
						{
							2,
							3
						}
					},
					{
						9,
						new int[]
						{
							2,
							2
						}
					},
					{
						10,
						new int[]
						{
							2,
							1
						}
					},
					{
						11,
						new int[]
						{
							2,
							0
						}
					},
					{
						13,
						new int[]
						{
							2,
							4
						}
					},
					{
						14,
						new int[]
						{
							2,
							6
						}
					},
					{
						15,
						new int[]
						{
							2,
							5
						}
					},
					{
						16,
						new int[]
						{
							1,
							3
						}
					},
					{
						17,
						new int[]
						{
							1,
							2
						}
					},
					{
						18,
						new int[]
						{
							1,
							1
						}
					},
					{
						19,
						new int[]
						{
							1,
							0
						}
					},
					{
						21,
						new int[]
						{
							1,
							4
						}
					},
					{
						22,
						new int[]
						{
							1,
							6
						}
					},
					{
						23,
						new int[]
						{
							1,
							5
						}
					},
					{
						24,
						new int[]
						{
							0,
							3
						}
					},
					{
						25,
						new int[]
						{
							0,
							2
						}
					},
					{
						26,
						new int[]
						{
							0,
							1
						}
					},
					{
						27,
						new int[]
						{
							0,
							0
						}
					},
					{
						28,
						new int[]
						{
							0,
							8
						}
					},
					{
						29,
						new int[]
						{
							0,
							4
						}
					},
					{
						30,
						new int[]
						{
							0,
							6
						}
					},
					{
						31,
						new int[]
						{
							0,
							5
						}
					}
				};
            }
        }
        /// <summary>
        /// Per-entity state for InsertIcon: run start, time of the last accepted step, and the
        /// minimum gap in ms.
        /// </summary>
        private sealed class MethodInvoker
        {
            internal DateTime parentVersion;
            internal DateTime propStoreLength;
            internal int keywordsMap;
        }
        /// <summary>
        /// Closure for setGlobalOutput(IndicatorState): any non-zero state switches the board
        /// output on.
        /// </summary>
        private sealed class DomainHelper
        {
            public GlobalEntityEnum parentVersion;
            public IndicatorState propStoreLength;
            internal void FormatContext(OptionsInvoker parentVersion)
            {
                parentVersion.DisposeMenuItem(this.parentVersion, (uint)this.propStoreLength != 0U);
            }
        }
        /// <summary>
        /// Closure for numeric outputs. Math.Round rounds halves to even, so 41.5 gives 42 and 42.5
        /// also gives 42.
        /// </summary>
        private sealed class FunctionTable
        {
            public GlobalEntityEnum parentVersion;
            public double propStoreLength;
            internal void FormatContext(OptionsInvoker parentVersion)
            {
                parentVersion.DisposeMenuItem(this.parentVersion, (int)Math.Round(this.propStoreLength));
            }
        }
        /// <summary>
        /// Closure for gate values, passed on to CloseMenuItem.
        /// </summary>
        private sealed class FunctionFactory
        {
            public GlobalEntityEnum parentVersion;

            public bool propStoreLength;
            internal void FormatContext(OptionsInvoker parentVersion)
            {
                parentVersion.CloseMenuItem(this.parentVersion, this.propStoreLength);
            }
        }
        /// <summary>
        /// Closure for dim mode; it passes the inverted mode to each board.
        /// </summary>
        private sealed class PaneProvider
        {
            public bool parentVersion;

            internal void AttachTemplate(OptionsInvoker parentVersion)
            {
                parentVersion.UnregisterAddin(!this.parentVersion);
            }
        }
        /// <summary>
        /// Closure for light test, sent to board 63, node 255.
        /// </summary>
        private sealed class PartitionEditor
        {
            public bool parentVersion;
            internal void AttachTemplate(OptionsInvoker parentVersion)
            {
                parentVersion.InsertEditor(this.parentVersion);
            }
        }
        /// <summary>
        /// Closure for gauges; it passes true, so unchanged cached values are skipped.
        /// </summary>
        private sealed class LineCollection
        {
            public GlobalEntityEnum parentVersion;
            public double propStoreLength;
            internal void FormatContext(OptionsInvoker parentVersion)
            {
                parentVersion.CleanComponent(this.parentVersion, this.propStoreLength, true);
            }
        }
        /// <summary>
        /// Closure for backlight; it sends command 3 to board 63, node 255 with the stored byte.
        /// </summary>
        private sealed class IconLayout
        {
            public byte parentVersion;
            internal void AttachTemplate(OptionsInvoker parentVersion)
            {
                parentVersion.DetachProject(63, 255, this.parentVersion);
            }
        }
        /// <summary>
        /// Predicate for CloneServer: true when the board has seen any node id from parentVersion
        /// on board propStoreLength.
        /// </summary>
        private sealed class SymbolTree
        {
            public byte[] parentVersion;
            public byte propStoreLength;
            internal bool FormatContext(OptionsInvoker parentVersion)
            {
                QueueType.QueueQueue queueQueue = new QueueType.QueueQueue();
                queueQueue.propStoreLength = this;
                queueQueue.parentVersion = parentVersion;
                return this.parentVersion.Any(new Func<byte, bool>(queueQueue.FormatContext));
            }
        }
        /// <summary>
        /// Tests one node id against the board object it holds.
        /// </summary>
        private sealed class QueueQueue
        {
            public OptionsInvoker parentVersion;
            public SymbolTree propStoreLength;

            internal bool FormatContext(byte parentVersion)
            {
                return this.parentVersion.SplitAddin(this.propStoreLength.propStoreLength, parentVersion);
            }
        }
        /// <summary>
        /// Closure for gauge power, passed on to ChangePage.
        /// </summary>
        private sealed class OptionsSet
        {
            public GlobalEntityId parentVersion;
            public bool propStoreLength;
            public bool keywordsMap;
            internal void DetachPciture(OptionsInvoker parentVersion)
            {
                parentVersion.ChangePage(this.parentVersion, this.propStoreLength, this.keywordsMap);
            }
        }
    }
}
