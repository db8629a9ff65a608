/*
 * Builds the audio control panel of one crew station from its station index. Each nested
 * AssemblyFactory creates one channel's controls: a level knob, a latch button with its light, and
 * optionally a transmit-select switch and more lights. Every entity ID passes through
 * BatchBuildStub so that it points at this station. Channels the panel must query later are kept
 * in keys. The controls call back into the panel: a latch press sets the channel's selected flag
 * and calls FormatProject, which on station 0 sends the current transmit list to
 * PathTree.EditClient. processSlow keeps channels A and B in step with what SortTextFile returns,
 * and the constructor ends with extra selector switches and gates built by the static
 * FindSelection.
 */
namespace ZenreVio
{
    using System;
    using System.Collections.Generic;
    using CyvoTor;
    using BeldaLor;

    /// <summary>
    /// Audio control panel of one crew station: transmitter selection, receiver levels and SELCAL call lights.
    /// </summary>
    internal sealed partial class SolutionHelper : Element
    {
        /// <summary>
        /// True only for station 0; gates both the polling in processSlow and the sending in
        /// FormatProject, so other stations never send a transmit list.
        /// </summary>
        private bool captain = false;
        /// <summary>
        /// Holds only the channels the panel queries later: A, B, Main, Aux, VhfRight, VhfMiddle
        /// and ACP3. LoadDrive and UpdateSymbol return 0 and false for any other ID.
        /// </summary>
        private Dictionary<RadioIDEnum, AssemblyFactory> keys;
        /// <summary>
        /// Null until a channel's transmit-select switch moves to state 1. It then holds that
        /// channel's station-adjusted entity, which FormatProject puts first in the list and which
        /// the channel lights compare against.
        /// </summary>
        private ObdeTro.GlobalEntityEnum? transmitChannel;
        private ISwitch signalFilterSwitch;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentVersion">Crew station, 0 is the captain</param>
        public SolutionHelper(int parentVersion, ISwitch propStoreLength = null, ISwitch keywordsMap = null)
        {
            this.keys = new Dictionary<RadioIDEnum, AssemblyFactory>();

            this.captain = parentVersion == 0;

            // Station 0, station 1 and any other index each get their own prefix, so control names
            // on different stations never collide.
            var propertyPrefix = parentVersion == 0 ? NetworkConverter.AttachTemplate(36810) : parentVersion == 1 ? NetworkConverter.AttachTemplate(36801) : NetworkConverter.AttachTemplate(36792);

            var propertyName = propertyPrefix + NetworkConverter.AttachTemplate(36817);

            // The transmit-key entity is chosen per station directly here instead of through
            // BatchBuildStub.
            var transmitKey = StubDesigner.DisableDisk(parentVersion == 0 ? ObdeTro.GlobalEntityEnum.FCFLT : parentVersion == 1 ? ObdeTro.GlobalEntityEnum.FCFLTSC : ObdeTro.GlobalEntityEnum.FCFLTTS);
            // Any change of this switch asks the auto-tuner to re-check, whatever the new state
            // is; filterType reads the switch state on demand.
            this.signalFilterSwitch = new Switch(propertyName, transmitKey, Domain.Misc, (state, previousState) => PathTree.EditClient.navigation.fms.autoTuner.CheckActivator(), NetworkConverter.AttachTemplate(36842), NetworkConverter.AttachTemplate(36845), NetworkConverter.AttachTemplate(36848));
            // A and B get seven entities, so they also get a transmit-select switch, a light for
            // the current transmit channel, and a call light.
            this.keys[RadioIDEnum.A] = new AssemblyFactory(this, NetworkConverter.AttachTemplate(36851), RadioIDEnum.A, parentVersion, ObdeTro.GlobalEntityEnum.FCFLTSC1, ObdeTro.GlobalEntityEnum.FCFLTTS1, ObdeTro.GlobalEntityEnum.FCFLTMC1, ObdeTro.GlobalEntityEnum.FCFLTAZ1, ObdeTro.GlobalEntityEnum.FCFLTHYDSC1, ObdeTro.GlobalEntityEnum.FCFLTRS1, ObdeTro.GlobalEntityEnum.CMDSELDATA_1);
            this.keys[RadioIDEnum.B] = new AssemblyFactory(this, NetworkConverter.AttachTemplate(36870), RadioIDEnum.B, parentVersion, ObdeTro.GlobalEntityEnum.FCFLTSC2, ObdeTro.GlobalEntityEnum.FCFLTTS2, ObdeTro.GlobalEntityEnum.FCFLTMC2, ObdeTro.GlobalEntityEnum.FCFLTAZ2, ObdeTro.GlobalEntityEnum.FCFLTHYDSC2, ObdeTro.GlobalEntityEnum.FCFLTRS2, ObdeTro.GlobalEntityEnum.CMDSELDATA_2);
            // L, R and R2 get the same set of controls but are not stored in keys. Their levels
            // and selected flags therefore cannot be read back through LoadDrive or UpdateSymbol.
            new AssemblyFactory(this, NetworkConverter.AttachTemplate(36889), RadioIDEnum.L, parentVersion, ObdeTro.GlobalEntityEnum.FCFLTSC9, ObdeTro.GlobalEntityEnum.FCFLTTS9, ObdeTro.GlobalEntityEnum.FCFLTMC_9, ObdeTro.GlobalEntityEnum.FCFLTAZ9, ObdeTro.GlobalEntityEnum.FCFLTHYDSC_9, ObdeTro.GlobalEntityEnum.FCFLTRS9, ObdeTro.GlobalEntityEnum.CMDSELDATA_9);
            new AssemblyFactory(this, NetworkConverter.AttachTemplate(36908), RadioIDEnum.R, parentVersion, ObdeTro.GlobalEntityEnum.FCFLTSC10, ObdeTro.GlobalEntityEnum.FCFLTTS10, ObdeTro.GlobalEntityEnum.FCFLTMC_10, ObdeTro.GlobalEntityEnum.FCFLTAZ10, ObdeTro.GlobalEntityEnum.FCFLTHYDSC_10, ObdeTro.GlobalEntityEnum.FCFLTRS10, ObdeTro.GlobalEntityEnum.CMDSELDATA_8);
            new AssemblyFactory(this, NetworkConverter.AttachTemplate(36917), RadioIDEnum.R2, parentVersion, ObdeTro.GlobalEntityEnum.FCFLTSC11, ObdeTro.GlobalEntityEnum.FCFLTTS11, ObdeTro.GlobalEntityEnum.FCFLTMC_11, ObdeTro.GlobalEntityEnum.FCFLTAZ11, ObdeTro.GlobalEntityEnum.FCFLTHYDSC_11, ObdeTro.GlobalEntityEnum.FCFLTRS11, ObdeTro.GlobalEntityEnum.CMDSELDATA_11);
            // A null radio ID means no auto-tuner notifications and a call light that stays off.
            // Six entities give a select switch and its light but no call light.
            new AssemblyFactory(this, NetworkConverter.AttachTemplate(36926), null, parentVersion, ObdeTro.GlobalEntityEnum.FCFLTSC12, ObdeTro.GlobalEntityEnum.FCFLTTS12, ObdeTro.GlobalEntityEnum.FCFLTMC_12, ObdeTro.GlobalEntityEnum.FCFLTAZ12, ObdeTro.GlobalEntityEnum.FCFLTHYDSC_12, ObdeTro.GlobalEntityEnum.FCFLTRS12);
            new AssemblyFactory(this, NetworkConverter.AttachTemplate(36941), null, parentVersion, ObdeTro.GlobalEntityEnum.FCFLTSC13, ObdeTro.GlobalEntityEnum.FCFLTTS13, ObdeTro.GlobalEntityEnum.FCFLTMC_13, ObdeTro.GlobalEntityEnum.FCFLTAZ13, ObdeTro.GlobalEntityEnum.FCFLTHYDSC_13, ObdeTro.GlobalEntityEnum.FCFLTRS13);
            new AssemblyFactory(this, NetworkConverter.AttachTemplate(36956), null, parentVersion, ObdeTro.GlobalEntityEnum.FCFLTSC4, ObdeTro.GlobalEntityEnum.FCFLTTS4, ObdeTro.GlobalEntityEnum.FCFLTMC_4, ObdeTro.GlobalEntityEnum.FCFLTAZ4, ObdeTro.GlobalEntityEnum.FCFLTHYDSC4, ObdeTro.GlobalEntityEnum.FCFLTTS_4);

            // Only four entities are passed, so these channels get just the knob, the latch button
            // and its light, with no transmit-select switch.
            this.keys[RadioIDEnum.Main] = new AssemblyFactory(this, NetworkConverter.AttachTemplate(36969), RadioIDEnum.Main, parentVersion, ObdeTro.GlobalEntityEnum.FCFLTSC_, ObdeTro.GlobalEntityEnum.FCFLTTS_, ObdeTro.GlobalEntityEnum.FCFLTMC_P, ObdeTro.GlobalEntityEnum.FCFLTAZ_);
            this.keys[RadioIDEnum.Aux] = new AssemblyFactory(this, NetworkConverter.AttachTemplate(36988), RadioIDEnum.Aux, parentVersion, ObdeTro.GlobalEntityEnum.FCFLTSC_A, ObdeTro.GlobalEntityEnum.FCFLTTS_A, ObdeTro.GlobalEntityEnum.FCFLTMC_A_P, ObdeTro.GlobalEntityEnum.FCFLTAZ_A);
            this.keys[RadioIDEnum.VhfRight] = new AssemblyFactory(this, NetworkConverter.AttachTemplate(37007), RadioIDEnum.VhfRight, parentVersion, ObdeTro.GlobalEntityEnum.FCFLTSC_R, ObdeTro.GlobalEntityEnum.FCFLTTS_R, ObdeTro.GlobalEntityEnum.FCFLTMC_R_P, ObdeTro.GlobalEntityEnum.FCFLTAZ_R);
            this.keys[RadioIDEnum.VhfMiddle] = new AssemblyFactory(this, NetworkConverter.AttachTemplate(37026), RadioIDEnum.VhfMiddle, parentVersion, ObdeTro.GlobalEntityEnum.FCFLTSC_M, ObdeTro.GlobalEntityEnum.FCFLTTS_M, ObdeTro.GlobalEntityEnum.FCFLTMC_M_P, ObdeTro.GlobalEntityEnum.FCFLTAZ_M);
            // Channel A starts selected. Setting the flag does not call FormatProject, so nothing
            // is sent until a latch button is pressed.
            this.keys[RadioIDEnum.A].SearchConnection();
            this.keys[RadioIDEnum.ACP3] = new AssemblyFactory(this, NetworkConverter.AttachTemplate(37045), RadioIDEnum.ACP3, parentVersion, ObdeTro.GlobalEntityEnum.FCFLTSC_3, ObdeTro.GlobalEntityEnum.FCFLTTS_3, ObdeTro.GlobalEntityEnum.FCFLTMC_3_P, ObdeTro.GlobalEntityEnum.FCFLTAZ_3);

            new AssemblyFactory(this, NetworkConverter.AttachTemplate(37066), null, parentVersion, ObdeTro.GlobalEntityEnum.FCFLTSC_I, ObdeTro.GlobalEntityEnum.FCFLTTS_I, ObdeTro.GlobalEntityEnum.FCFLTMC_I, ObdeTro.GlobalEntityEnum.FCFLTAZ_I);
            // Each call creates one selector switch plus a gate that opens while that switch, or
            // the given external switch, is in state 1. The last two calls pass the constructor's
            // optional switches, so when those are null the gates follow only their own switch.
            AssemblyFactory.FindSelection(NetworkConverter.AttachTemplate(37083), NetworkConverter.AttachTemplate(37120), ObdeTro.GlobalEntityEnum.FC_CPTSELA, ObdeTro.GlobalEntityEnum.FC_CPTSELB, parentVersion, EditorProvider.parentVersion);
            AssemblyFactory.FindSelection(NetworkConverter.AttachTemplate(37143), NetworkConverter.AttachTemplate(37174), ObdeTro.GlobalEntityEnum.FC_FOSELA, ObdeTro.GlobalEntityEnum.FC_FOSELB, parentVersion, EditorProvider.parentVersion);
            AssemblyFactory.FindSelection(NetworkConverter.AttachTemplate(37199), NetworkConverter.AttachTemplate(37226), ObdeTro.GlobalEntityEnum.FLTCALLS, ObdeTro.GlobalEntityEnum.FLSEL, parentVersion, EditorProvider.parentVersion);
            AssemblyFactory.FindSelection(NetworkConverter.AttachTemplate(37251), NetworkConverter.AttachTemplate(37278), ObdeTro.GlobalEntityEnum.FLSMSELA, ObdeTro.GlobalEntityEnum.FLSMSELB, parentVersion, EditorProvider.parentVersion);
            AssemblyFactory.FindSelection(NetworkConverter.AttachTemplate(37303), NetworkConverter.AttachTemplate(37326), ObdeTro.GlobalEntityEnum.FCCALLSMANA, ObdeTro.GlobalEntityEnum.FCCALLSMANB, parentVersion, propStoreLength);
            AssemblyFactory.FindSelection(NetworkConverter.AttachTemplate(37347), NetworkConverter.AttachTemplate(37370), ObdeTro.GlobalEntityEnum.RMPTOGTRK, ObdeTro.GlobalEntityEnum.RMPTOGTRKR, parentVersion, keywordsMap);
        }

        public FilterTypeEnum filterType
        {
            get
            {
                // Maps the switch position: 0 gives Voice, 1 gives Both, and any other state gives
                // Range.
                switch (this.signalFilterSwitch.getState())
                {
                    case 0:
                        return FilterTypeEnum.Voice;

                    case 1:
                        return FilterTypeEnum.Both;

                    default:
                        return FilterTypeEnum.Range;
                }
            }
        }

        public override void processSlow(double elapsed)
        {
            base.processSlow(elapsed);
            // Polling runs only on the captain's station; other stations' A and B flags change
            // only through their latch buttons.
            if (this.captain)
            {
                foreach (var kv in this.keys)
                {
                    // Only A and B are polled. Each is queried with its own station-adjusted
                    // transmit entity, which is held in the factory's parentVersion field.
                    if (kv.Key == RadioIDEnum.A || kv.Key == RadioIDEnum.B)
                    {
                        bool selcalReceived = PathTree.EditClient.SortTextFile(kv.Value.parentVersion);
                        // Writing only on a change avoids extra work in the setter. The setter
                        // also returns early on an equal value, and when the value does change it
                        // notifies the auto-tuner for A or B.
                        if (selcalReceived != kv.Value.CloseDisk)
                        {
                            kv.Value.CloseDisk = selcalReceived;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Send the selected transmitters.
        /// </summary>
        private void FormatProject()
        {
            if (!this.captain)
            {
                return;
            }

            // The list order is the transmit-select channel first (if any), then FCFLTSC1 if A is
            // selected, then FCFLTSC2 if B is selected. For example, a chosen channel with only A
            // latched gives a two-entry list.
            var transmitDataList = new List<ObdeTro.GlobalEntityEnum>();
            if (this.transmitChannel != null)
            {
                transmitDataList.Add((ObdeTro.GlobalEntityEnum)this.transmitChannel);
            }

            if (this.keys[RadioIDEnum.A].CloseDisk)
            {
                // The base enum values are added here unchanged. Unlike the entities built in the
                // constructor, they do not pass through BatchBuildStub.
                transmitDataList.Add(ObdeTro.GlobalEntityEnum.FCFLTSC1);
            }

            if (this.keys[RadioIDEnum.B].CloseDisk)
            {
                transmitDataList.Add(ObdeTro.GlobalEntityEnum.FCFLTSC2);
            }

            PathTree.EditClient.DeploySolution(transmitDataList);
        }

        /// <summary>
        /// Return receiver level in percent.
        /// </summary>
        /// <param name="parentVersion">comm system</param>
        /// <returns>value</returns>
        public int LoadDrive(RadioIDEnum parentVersion)
        {
            // Returns the factory's percentage reading, or 0 for IDs that are absent from keys.
            return this.keys.ContainsKey(parentVersion) ? this.keys[parentVersion].AddMenu : 0;
        }

        /// <summary>
        /// Return whether the transmitter is selected.
        /// </summary>
        /// <param name="parentVersion">comm system</param>
        /// <returns>state</returns>
        internal bool UpdateSymbol(RadioIDEnum parentVersion)
        {
            return this.keys.ContainsKey(parentVersion) ? this.keys[parentVersion].CloseDisk : false;
        }

        private sealed partial class AssemblyFactory
        {
            /// <summary>
            /// Station-adjusted latch entity of this channel; processSlow passes it to
            /// SortTextFile.
            /// </summary>
            public ObdeTro.GlobalEntityEnum parentVersion;
            /// <summary>
            /// Radio ID, or null for channels that take no part in auto-tuning or call lights.
            /// </summary>
            private RadioIDEnum? propStoreLength;
            /// <summary>
            /// Backing field of CloseDisk, the channel's selected flag.
            /// </summary>
            private bool keywordsMap = false;
            /// <summary>
            /// Receiver level knob; AddMenu scales its raw value to a percentage.
            /// </summary>
            private AnalogElement dataAvailable;
            public AssemblyFactory(SolutionHelper parentVersion, string propStoreLength, RadioIDEnum? keywordsMap, int dataAvailable, ObdeTro.GlobalEntityEnum activePath, ObdeTro.GlobalEntityEnum managerLength, ObdeTro.GlobalEntityEnum parentNames, ObdeTro.GlobalEntityEnum generatorAvailable, ObdeTro.GlobalEntityEnum? namesAvailable = null, ObdeTro.GlobalEntityEnum? namesInitialized = null, ObdeTro.GlobalEntityEnum? pathDisposed = null)
            {
                this.propStoreLength = keywordsMap;
                // Every entity is shifted to this station first, so the controls below and the
                // stored parentVersion all use station-specific IDs.
                activePath = BatchBuildStub(activePath, dataAvailable);
                parentNames = BatchBuildStub(parentNames, dataAvailable);
                generatorAvailable = BatchBuildStub(generatorAvailable, dataAvailable);
                if (namesAvailable != null)
                {
                    namesAvailable = BatchBuildStub((ObdeTro.GlobalEntityEnum)namesAvailable, dataAvailable);
                }

                if (namesInitialized != null)
                {
                    namesInitialized = BatchBuildStub((ObdeTro.GlobalEntityEnum)namesInitialized, dataAvailable);
                }

                managerLength = BatchBuildStub(managerLength, dataAvailable);
                if (pathDisposed != null)
                {
                    pathDisposed = BatchBuildStub((ObdeTro.GlobalEntityEnum)pathDisposed, dataAvailable);
                }

                this.parentVersion = activePath;
                // Uses the same three-way station prefix as the panel constructor, followed by the
                // channel name, as the base name of all this channel's controls.
                var comm = dataAvailable == 0 ? NetworkConverter.AttachTemplate(220717) : dataAvailable == 1 ? NetworkConverter.AttachTemplate(220702) : NetworkConverter.AttachTemplate(220685);

                string parameter = comm + propStoreLength;
                this.dataAvailable = new AnalogElement(parameter + NetworkConverter.AttachTemplate(220726), Domain.Communication, StubDesigner.DisableDisk(generatorAvailable));
                // Only channels with a radio ID report level changes to the auto-tuner. The
                // callback checks PathTree.EditClient because it can fire when no client exists.
                if (keywordsMap != null)
                {
                    this.dataAvailable.callback += (int value) =>
                    {
                        if (PathTree.EditClient != null)
                        {
                            PathTree.EditClient.navigation.fms.autoTuner.CheckActivator((RadioIDEnum)this.propStoreLength);
                        }
                    };
                }

                // The knob starts at its maximum, which AddMenu reports as 100 percent.
                this.dataAvailable.setMax();
                // A latch change first updates the selected flag and then calls FormatProject, so
                // the list that is sent already includes this channel's new state.
                new Latchbutton(parameter, StubDesigner.DisableDisk(activePath), StubDesigner.DisableDisk(managerLength), Domain.Communication, (bool latched) =>
                {
                    this.CloseDisk = latched;
                    parentVersion.FormatProject();
                });
                new Indicator(parameter, StubDesigner.DisableDisk(parentNames), Domain.Communication, this.LoadMethod);

                if (namesAvailable != null)
                {
                    string inVideo = parameter + NetworkConverter.AttachTemplate(220741);
                    GlobalEntityId inTrail = StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)namesAvailable);
                    Domain light = Domain.Communication;
                    // owner and channel must be set before the switch exists, because its handler
                    // FindSelection reads both. They are set only in this branch, which is the
                    // only place that switch is created.
                    this.owner = parentVersion;
                    this.channel = namesAvailable;
                    Switch.onChange stack = new Switch.onChange(FindSelection);
                    string[] param = new string[] { NetworkConverter.AttachTemplate(19199), NetworkConverter.AttachTemplate(36678) };
                    _ = new Switch(inVideo, inTrail, light, stack, param);
                }

                if (namesInitialized != null)
                {
                    string read = parameter + NetworkConverter.AttachTemplate(220752);
                    GlobalEntityId splitter = StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)namesInitialized);
                    Domain displayName = Domain.Communication;
                    // The light is bright only while the panel's transmitChannel equals this
                    // channel's adjusted select entity, so at most one such light per panel is
                    // bright.
                    Indicator.calculateState initialize = () => parentVersion.transmitChannel == namesAvailable ? IndicatorState.BRIGHT : IndicatorState.OFF;
                    _ = new Indicator(read, splitter, displayName, initialize);
                }

                if (pathDisposed != null)
                {
                    string overlap = parameter + NetworkConverter.AttachTemplate(220771);
                    GlobalEntityId contract = StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)pathDisposed);
                    Domain readonlyAttribute = Domain.Communication;
                    // The call light's state comes from CheckActivator, which returns bright only
                    // for A, B, R, R2 and L.
                    Indicator.calculateState publicAccessor = new Indicator.calculateState(this.CheckActivator);
                    _ = new Indicator(overlap, contract, readonlyAttribute, publicAccessor);
                }
            }

            private SolutionHelper owner;
            private ObdeTro.GlobalEntityEnum? channel;

            /// <summary>
            /// The channel's transmit select button: a press makes this channel the panel's transmit
            /// channel (its light then shows it) and reports the selection.
            /// </summary>
            private void FindSelection(int oldState, int newState)
            {
                // Acts only on a real change into state 1; moving back to 0 leaves transmitChannel
                // as it was.
                if (oldState != newState && newState == 1)
                {
                    owner.transmitChannel = channel;
                    owner.FormatProject();
                }
            }

            /// <summary>
            /// Whether the transmitter is selected.
            /// </summary>
            public bool CloseDisk
            {
                get { return this.keywordsMap; }

                set
                {
                    // Repeated writes of the same value return here, so the auto-tuner is told
                    // only about real changes.
                    if (this.keywordsMap == value)
                    {
                        return;
                    }

                    this.keywordsMap = value;
                    // A client without navigation skips the notification but still stores the new
                    // flag.
                    if (PathTree.EditClient != null && PathTree.EditClient.navigation != null)
                    {
                        if (this.propStoreLength != null)
                        {
                            PathTree.EditClient.navigation.fms.autoTuner.CheckActivator((RadioIDEnum)this.propStoreLength);
                        }
                    }
                }
            }
            internal static ObdeTro.GlobalEntityEnum BatchBuildStub(ObdeTro.GlobalEntityEnum parentVersion, int propStoreLength)
            {
                // Station 0 keeps the enum value as it is.
                if (propStoreLength == 0)
                {
                    return parentVersion;
                }

                // For other stations, one substring of the enum member's name is replaced by a
                // formatted text built from index + 1; for example, station 1 formats the number
                // 2. If the substring is absent, the name is unchanged and the same member comes
                // back.
                var newVersion = parentVersion.ToString().Replace(NetworkConverter.AttachTemplate(220653), string.Format(NetworkConverter.AttachTemplate(220664), propStoreLength + 1));
                // Enum.Parse throws ArgumentException when the rebuilt name is not a member of
                // GlobalEntityEnum.
                return ServerCollection.DisableDisk(Enum.Parse(typeof(ObdeTro.GlobalEntityEnum), newVersion));
            }

            public static void FindSelection(string parentVersion, string propStoreLength, ObdeTro.GlobalEntityEnum keywordsMap, ObdeTro.GlobalEntityEnum dataAvailable, int activePath, ISwitch managerLength = null)
            {
                // Both entities are shifted to the given station, and the controls are named with
                // that station's prefix.
                string comm = activePath == 0 ? NetworkConverter.AttachTemplate(220717) : activePath == 1 ? NetworkConverter.AttachTemplate(220702) : NetworkConverter.AttachTemplate(220685);
                keywordsMap = BatchBuildStub(keywordsMap, activePath);
                dataAvailable = BatchBuildStub(dataAvailable, activePath);
                Switch selectSwitch = new Switch(comm + parentVersion, StubDesigner.DisableDisk(keywordsMap), Domain.Misc, NetworkConverter.AttachTemplate(20761), NetworkConverter.AttachTemplate(20768));
                // The gate is evaluated through its lambda, so it tracks both switches without any
                // stored state of its own.
                _ = new IOGate(comm + propStoreLength, Domain.Misc, StubDesigner.DisableDisk(dataAvailable), () => selectSwitch.getState() == 1 || (managerLength != null && managerLength.getState() == 1));
            }
            public int AddMenu
            {
                get
                {
                    // Raw values run from 0 to 255. For example, 128 gives 12800 / 255 ≈ 50.2,
                    // which rounds to 50, and 255 gives 100.
                    return Convert.ToInt32(Math.Round((100.0 * this.dataAvailable.getValue()) / 255.0));
                }
            }
            internal void SearchConnection()
            {
                // Sets the flag through the property, so the auto-tuner is notified as for any
                // other change.
                this.CloseDisk = true;
            }

            private IndicatorState LoadMethod()
            {
                return this.CloseDisk ? IndicatorState.BRIGHT : IndicatorState.OFF;
            }

            private IndicatorState CheckActivator()
            {
                // A null or any other radio ID falls through to OFF.
                switch (this.propStoreLength)
                {
                    case RadioIDEnum.A:
                    case RadioIDEnum.B:
                    case RadioIDEnum.R:
                    case RadioIDEnum.R2:
                    case RadioIDEnum.L:
                        // If no call data exists, the light is off rather than indexing into it.
                        if (PathTree.EditClient.communication.selcal == null)
                        {
                            return IndicatorState.OFF;
                        }

                        if (PathTree.EditClient.communication.selcal.dataAvailable[this.propStoreLength.Value].called)
                        {
                            return IndicatorState.BRIGHT;
                        }

                        break;
                }

                return IndicatorState.OFF;
            }
        }
    }
}
