/*
 * ToolbarSet is a Subsystem that gathers cabin and cockpit members: an array of door providers
 * exposed through SDK-bound properties, plus many control and indicator fields. FormatProject
 * lazily yields one XElement per door, and LoadDrive and UpdateSymbol call Find and ExitSelection
 * on every door. The nested classes hold back-references to the aircraft, the ToolbarSet or
 * sibling holders, and supply callbacks. Methods taking a previous and a new int act on switch
 * transitions, while parameterless ones return indicator states or conditions read from the
 * aircraft model. VectorConverter and DiskManager reach the aircraft through their childSession
 * chain, so those links must be set before their callbacks run.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using BeldaLor;
using ObdeTro;
using CyvoTor;
using GalveVio;

namespace ZenreVio
{
    internal sealed class ToolbarSet : Subsystem
    {
        private ActivityProvider[] doors;
        /// <summary>
        /// Exposes the same array instance typed as IEnumerable, not a copy.
        /// </summary>
        public IEnumerable<ActivityProvider> allDoors
        {
            get
            {
                return this.doors;
            }
        }
        /// <summary>
        /// This is an iterator, so nothing runs until it is enumerated. Each element reads d.name
        /// and d.open at the moment it is yielded.
        /// </summary>
        public IEnumerable<XElement> FormatProject()
        {
            ActivityProvider[] array = this.doors;
            for (int i = 0; i < array.Length; i++)
            {
                ActivityProvider d = array[i];
                yield return new XElement(NetworkConverter.AttachTemplate(227235), new object[]
				{
					new XAttribute(NetworkConverter.AttachTemplate(18576), d.name),
					new XAttribute(NetworkConverter.AttachTemplate(227244), d.open)
				});
            }
            yield break;
        }
        public void LoadDrive()
        {
            ActivityProvider[] array = this.doors;
            for (int i = 0; i < array.Length; i++)
            {
                array[i].Find();
            }
        }
        public void UpdateSymbol()
        {
            ActivityProvider[] array = this.doors;
            for (int i = 0; i < array.Length; i++)
            {
                array[i].ExitSelection();
            }
        }
        /// <summary>
        /// Its failed flag decides the attend-call light and the reset timing in VectorConverter.
        /// </summary>
        public CyvoTor.Failure attendFailure;
        public CommandToken signs;
        public ComponentConverter displaySource;
        public IconEditor spdRefSwitch;
        public VectorDesigner n1Switch;
        public ConnectionContext engineModifiers;
        public Blackbox blackBox;
        public DeploymentContext parkingBrake;
        public ControlTable supplyCool;
        public ControlTable exhaustCool;
        /// <summary>
        /// Stamped on each attend press. VectorConverter measures its 5-second and 10-second reset
        /// windows from this time.
        /// </summary>
        public DateTime attendPressed;
        public BitmapLayout[] eecs;
        public SolutionType[] wiper;
        public WindowContext speedBrake;
        public AddinHelper[] throttles;
        /// <summary>
        /// Each door property is bound to a fixed doors index, from 0 here to 11 for air stairs.
        /// Reads use isOpen and writes go through SavePage. Reordering the array would rebind these
        /// SDK names, and the array needs at least twelve entries.
        /// </summary>
        [SDKBinding("doors.equip", "Equipment door")]
        public bool equipDoor
        {
            get
            {
                return this.doors[0].isOpen;
            }
            set
            {
                this.doors[0].SavePage(value);
            }
        }
        [SDKBinding("doors.fwd_entry", "Forward entry door")]
        public bool fwdEntryDoor
        {
            get
            {
                return this.doors[1].isOpen;
            }
            set
            {
                this.doors[1].SavePage(value);
            }
        }
        [SDKBinding("doors.left_fwd_overwing", "Left forward overwing door")]
        public bool leftFwdOverwingDoor
        {
            get
            {
                return this.doors[2].isOpen;
            }
            set
            {
                this.doors[2].SavePage(value);
            }
        }
        [SDKBinding("doors.left_aft_overwing", "Left aft overwing door")]
        public bool leftAftOverwingDoor
        {
            get
            {
                return this.doors[3].isOpen;
            }
            set
            {
                this.doors[3].SavePage(value);
            }
        }
        [SDKBinding("doors.aft_entry", "Aft entry door")]
        public bool aftEntryDoor
        {
            get
            {
                return this.doors[4].isOpen;
            }
            set
            {
                this.doors[4].SavePage(value);
            }
        }
        [SDKBinding("doors.fwd_service", "Forward service door")]
        public bool fwdServiceDoor
        {
            get
            {
                return this.doors[5].isOpen;
            }
            set
            {
                this.doors[5].SavePage(value);
            }
        }
        [SDKBinding("doors.right_fwd_overwing", "Right forward overwing door")]
        public bool rightFwdOverwingDoor
        {
            get
            {
                return this.doors[6].isOpen;
            }
            set
            {
                this.doors[6].SavePage(value);
            }
        }
        [SDKBinding("doors.right_aft_overwing", "Right aft overwing door")]
        public bool rightAftOverwingDoor
        {
            get
            {
                return this.doors[7].isOpen;
            }
            set
            {
                this.doors[7].SavePage(value);
            }
        }
        [SDKBinding("doors.aft_service", "Aft service door")]
        public bool aftServiceDoor
        {
            get
            {
                return this.doors[8].isOpen;
            }
            set
            {
                this.doors[8].SavePage(value);
            }
        }
        [SDKBinding("doors.fwd_cargo", "Forward cargo")]
        public bool fwdCargoDoor
        {
            get
            {
                return this.doors[9].isOpen;
            }
            set
            {
                this.doors[9].SavePage(value);
            }
        }
        [SDKBinding("doors.aft_cargo", "Aft cargo")]
        public bool aftCargoDoor
        {
            get
            {
                return this.doors[10].isOpen;
            }
            set
            {
                this.doors[10].SavePage(value);
            }
        }
        [SDKBinding("doors.airstairs", "Air Stairs")]
        public bool airStairsDoor
        {
            get
            {
                return this.doors[11].isOpen;
            }
            set
            {
                this.doors[11].SavePage(value);
            }
        }
        public PackageLoader isis;


        public bool pilotCall;
        /// <summary>
        /// Returns a callback that calls adirs.ClearContext on each evaluation. It uses the first
        /// out value when editMode is 0 and the second otherwise, then tests the displacement bits.
        /// For example, a value of 6 tested with 2 gives true, and tested with 1 gives false.
        /// </summary>
        private IOGate.calculateState ConnectCommand(int editMode, IRSAlignType displacement)
        {
            return () =>
            {
                int num;
                int num2;
                bool flag;
                PathTree.EditClient.navigation.adirs.ClearContext(out num, out num2, out flag);
                int num3 = editMode == 0 ? num : num2;
                return (num3 & (int)displacement) != 0;
            };
        }
        /// <summary>
        /// Reads only the first two eecs entries, so the array needs at least two.
        /// </summary>
        public bool[] PublishConfig()
        {
            return new bool[]
			{
				this.eecs[0].logDisposed(),
				this.eecs[1].logDisposed()
			};
        }
        /// <summary>
        /// Holds the aircraft in parentVersion and the owning ToolbarSet in propStoreLength. The
        /// parameters reuse those names for the previous and new switch states.
        /// </summary>
        private sealed class OptionsLayout
        {
            public PathTree parentVersion;
            public ToolbarSet propStoreLength;
            /// <summary>
            /// A change to 1 sets pilotCall and plays the HI chime once. A release does nothing.
            /// </summary>
            internal void FormatContext(int parentVersion, int propStoreLength)
            {
                if (parentVersion != propStoreLength)
                {
                    if (propStoreLength == 1)
                    {
                        this.propStoreLength.pilotCall = true;
                        this.parentVersion.auralWarning.chimes[WindowQueue.ChimesEnum.HI].play(1);
                    }
                }
            }
            internal double DetachPciture()
            {
                return this.parentVersion.SplitPlugin();
            }
            internal double CloseDisk()
            {
                return this.parentVersion.SplitPlugin();
            }
            /// <summary>
            /// BRIGHT while entry 0 of pneumatic.DetachMethod() is true. FindSelection does the
            /// same with entry 1.
            /// </summary>
            internal IndicatorState BatchBuildStub()
            {
                return (!this.parentVersion.pneumatic.DetachMethod()[0]) ? IndicatorState.OFF : IndicatorState.BRIGHT;
            }
            internal IndicatorState FindSelection()
            {
                return (!this.parentVersion.pneumatic.DetachMethod()[1]) ? IndicatorState.OFF : IndicatorState.BRIGHT;
            }
            /// <summary>
            /// Lit while the first EnableSymbol value is below 10, and off at 10 or more.
            /// SearchConnection does the same with the second value.
            /// </summary>
            internal IndicatorState AddMenu()
            {
                return (this.parentVersion.EnableSymbol()[0] >= 10.0) ? IndicatorState.OFF : IndicatorState.BRIGHT;
            }
            internal IndicatorState SearchConnection()
            {
                return (this.parentVersion.EnableSymbol()[1] >= 10.0) ? IndicatorState.OFF : IndicatorState.BRIGHT;
            }
            internal IndicatorState LoadMethod()
            {
                return (!this.parentVersion.ProcessPlugin()) ? IndicatorState.OFF : IndicatorState.BRIGHT;
            }
            internal IndicatorState CheckActivator()
            {
                return (!this.parentVersion.ProcessPlugin()) ? IndicatorState.OFF : IndicatorState.BRIGHT;
            }
            /// <summary>
            /// On every change, UpdateToolbar becomes true exactly when the new state is 1.
            /// SortDeployment does the same for FormatTextFile.
            /// </summary>
            internal void InsertNode(int parentVersion, int propStoreLength)
            {
                if (parentVersion != propStoreLength)
                {
                    this.parentVersion.UpdateToolbar = (propStoreLength == 1);
                }
            }
            internal void SortDeployment(int parentVersion, int propStoreLength)
            {
                if (parentVersion != propStoreLength)
                {
                    this.parentVersion.FormatTextFile = (propStoreLength == 1);
                }
            }
            /// <summary>
            /// A change to 1 clears checkLightState and calls PrintCondition. Any other change,
            /// including one to a value above 1, sets available to false.
            /// </summary>
            internal void ToggleProject(int parentVersion, int propStoreLength)
            {
                if (parentVersion == propStoreLength)
                {
                    return;
                }
                if (propStoreLength == 1)
                {
                    this.parentVersion.electrical.groundPower.checkLightState = false;
                    this.parentVersion.electrical.groundPower.PrintCondition();
                    return;
                }
                this.parentVersion.electrical.groundPower.available = false;
            }
            /// <summary>
            /// These three press handlers differ only in which outputMap member they pass to
            /// ExitForm.
            /// </summary>
            internal void GenerateStream(int parentVersion, int propStoreLength)
            {
                if (parentVersion == propStoreLength)
                {
                    return;
                }
                if (propStoreLength == 1)
                {
                    this.parentVersion.ExitForm(DiskSet.instance.configuration.outputMap.parentVersion);
                }
            }
            internal void BatchBuildMethod(int parentVersion, int propStoreLength)
            {
                if (parentVersion == propStoreLength)
                {
                    return;
                }
                if (propStoreLength == 1)
                {
                    this.parentVersion.ExitForm(DiskSet.instance.configuration.outputMap.propStoreLength);
                }
            }
            internal void NavigateConnection(int parentVersion, int propStoreLength)
            {
                if (parentVersion == propStoreLength)
                {
                    return;
                }
                if (propStoreLength == 1)
                {
                    this.parentVersion.ExitForm(DiskSet.instance.configuration.outputMap.keywordsMap);
                }
            }
            internal double OrderMenuItem()
            {
                return this.parentVersion.GenerateFile;
            }
            internal bool FormatXmlFile()
            {
                return this.parentVersion.onGround;
            }
            /// <summary>
            /// True on the ground above 5 kt ground speed with pitch below 1.
            /// </summary>
            internal bool EditStream()
            {
                return this.parentVersion.onGround && this.parentVersion.groundSpeedKTS > 5.0 && this.parentVersion.pitch < 1.0;
            }
            /// <summary>
            /// Needs ground speed above 1 and a positive value from either CopyServer(0) or
            /// CopyServer(1).
            /// </summary>
            internal bool DisconnectTextFile()
            {
                return this.parentVersion.groundSpeedKTS > 1.0 && (this.parentVersion.CopyServer(0) > 0.0 || this.parentVersion.CopyServer(1) > 0.0);
            }
            internal bool RegisterReference()
            {
                return this.parentVersion.attendPushed();
            }
            /// <summary>
            /// Both methods report mode 1 through the out parameter. This one returns the first
            /// EnablePath entry and CopyImage returns the second.
            /// </summary>
            internal double EditPane(out int pnrMode)
            {
                pnrMode = 1;
                return this.parentVersion.EnablePath()[0];
            }
            internal double CopyImage(out int noseMode)
            {
                noseMode = 1;
                return this.parentVersion.EnablePath()[1];
            }
        }
        /// <summary>
        /// childSession links to an OptionsLayout, whose propStoreLength is the ToolbarSet and
        /// whose parentVersion is the aircraft.
        /// </summary>
        private sealed class VectorConverter
        {
            public Switch parentVersion;
            public bool propStoreLength;
            public Element keywordsMap;
            public PathType dataAvailable;
            public Element activePath;
            public PathType managerLength;
            public ISwitch parentNames;
            public ISwitch generatorAvailable;
            public Switch namesAvailable;
            public Switch namesInitialized;
            public ISwitch pathDisposed;
            public ToolbarSet.OptionsLayout childSession;
            /// <summary>
            /// With no attend failure, this returns OFF unless the parentVersion switch exists and
            /// is at 1. Reaching the settings switch yields BRIGHT, so the light shows when the
            /// switch is at 1 or a failure is active.
            /// </summary>
            internal IndicatorState SortDeployment()
            {
                if (!this.childSession.propStoreLength.attendFailure.failed)
                {
                    Switch @switch = this.parentVersion;
                    if (@switch == null || @switch.getState() != 1)
                    {
                        return IndicatorState.OFF;
                    }
                }
                switch (OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.ATTEND_CALL_LIGHT))
                {
                    case 0:
                    case 2:
                    case 4:
                        return IndicatorState.BRIGHT;
                    default:
                        return IndicatorState.BRIGHT;
                }
            }
            /// <summary>
            /// The held flag is updated on every call, not only on changes. A press stamps
            /// attendPressed and calls ActivatorStream.DisconnectTextFile. With no failure active
            /// and ATTEND_CALL_LIGHT_ON_PUSH non-zero, it also triggers attendFailure.
            /// </summary>
            internal void ToggleProject(int parentVersion, int propStoreLength)
            {
                this.propStoreLength = (propStoreLength == 1);
                if (propStoreLength == 1)
                {
                    this.childSession.propStoreLength.attendPressed = DateTime.Now;
                    ActivatorStream.DisconnectTextFile(NetworkConverter.AttachTemplate(32743));
                    if (!this.childSession.propStoreLength.attendFailure.failed && OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.ATTEND_CALL_LIGHT_ON_PUSH) != 0)
                    {
                        this.childSession.propStoreLength.attendFailure.softwareTrigger();
                    }
                }
            }
            /// <summary>
            /// There are two reset paths. With ATTEND_CALL_LIGHT above 3, an active failure clears
            /// 10 s after the last press. Separately, while the button is still held it clears 5 s
            /// after the press, so a 6-second hold clears it at the 5-second mark.
            /// </summary>
            internal void GenerateStream()
            {
                if (this.childSession.propStoreLength.attendFailure.failed && OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.ATTEND_CALL_LIGHT) > 3 && System.DateTime.Now.Subtract(this.childSession.propStoreLength.attendPressed).TotalSeconds >= 10.0)
                {
                    this.childSession.propStoreLength.attendFailure.reset();
                }
                if (this.propStoreLength && System.DateTime.Now.Subtract(this.childSession.propStoreLength.attendPressed).TotalSeconds >= 5.0)
                {
                    this.childSession.propStoreLength.attendFailure.reset();
                }
            }
            /// <summary>
            /// False without the battery bus. On the ground it is true when parentNames or
            /// generatorAvailable is at 1. Otherwise a threshold comes from CloneAssistant over
            /// four aircraft values, and the result needs LoadDrive() plus either airdata
            /// DisableDisk entry at or above that threshold.
            /// </summary>
            internal bool BatchBuildMethod()
            {
                if (!this.childSession.parentVersion.electrical.batteryBus.isActive())
                {
                    return false;
                }
                if (this.childSession.parentVersion.onGround && (this.parentNames.getState() == 1 || this.generatorAvailable.getState() == 1))
                {
                    return true;
                }
                double num = PackageDictionary.CloneAssistant(this.childSession.parentVersion.InsertCondition(), this.childSession.parentVersion.IncreaseDirectory(), this.childSession.parentVersion.gearDown, this.childSession.parentVersion.SortView());
                return this.childSession.parentVersion.LoadDrive() && (this.childSession.parentVersion.navigation.adirs.airdata.DisableDisk()[0] >= num || this.childSession.parentVersion.navigation.adirs.airdata.DisableDisk()[1] >= num);
            }
            /// <summary>
            /// On a press it sets namesAvailable to 0 when UpdateToolbar is true and to 1
            /// otherwise, the opposite of the flag InsertNode keeps. OrderMenuItem does the same
            /// with FormatTextFile and namesInitialized.
            /// </summary>
            internal void NavigateConnection(int parentVersion, int propStoreLength)
            {
                if (parentVersion != propStoreLength)
                {
                    if (propStoreLength == 1)
                    {
                        this.namesAvailable.setState(this.childSession.parentVersion.UpdateToolbar ? 0 : 1, true, NetworkConverter.AttachTemplate(227253), false);
                    }
                }
            }
            internal void OrderMenuItem(int parentVersion, int propStoreLength)
            {
                if (parentVersion != propStoreLength)
                {
                    if (propStoreLength == 1)
                    {
                        this.namesInitialized.setState(this.childSession.parentVersion.FormatTextFile ? 0 : 1, true, NetworkConverter.AttachTemplate(153651), false);
                    }
                }
            }
            /// <summary>
            /// True when airborne, or on the ground while pathDisposed is at 1.
            /// </summary>
            internal bool FormatXmlFile()
            {
                return !this.childSession.parentVersion.onGround || this.pathDisposed.getState() == 1;
            }
        }
        /// <summary>
        /// parentVersion caches the airborne condition computed by FormatContext. DetachPciture
        /// only reads it, so it sees whatever the last FormatContext call left.
        /// </summary>
        private sealed class DiskManager
        {
            public bool parentVersion;
            public ToolbarSet.VectorConverter propStoreLength;
            internal bool FormatContext()
            {
                Nullable<Weight> nullable = this.propStoreLength.childSession.parentVersion.navigation.fms.ToggleStub();
                // Uses the FMS weight when present, otherwise fuel weight plus 55000 kg. For
                // example, 10000 kg of fuel gives 65000, which is passed to DetachMethod as 65
                // after dividing by 1000.
                double num = (nullable == null) ? (this.propStoreLength.childSession.parentVersion.fuelWeight().kg + 55000.0) : nullable.Value.kg;
                double airspeed = this.propStoreLength.childSession.parentVersion.airspeed;
                // Adds 5 to the computed speed. The cached condition then needs airspeed at or
                // below it, being off the ground, LoadDrive() and ground speed above 50.
                double num2 = PackageDictionary.DetachMethod(this.propStoreLength.childSession.parentVersion.IncreaseDirectory(), num / 1000.0, this.propStoreLength.childSession.parentVersion.HideAssistant) + 5.0;
                this.parentVersion = (!this.propStoreLength.childSession.parentVersion.onGround && this.propStoreLength.childSession.parentVersion.LoadDrive() && airspeed <= num2 && this.propStoreLength.childSession.parentVersion.groundSpeedKTS > 50.0);
                // The non-short-circuit & means keywordsMap.isActive() is evaluated on every call.
                // The result is also true on the ground while dataAvailable.testing is set.
                return this.propStoreLength.keywordsMap.isActive() & (this.parentVersion || (this.propStoreLength.dataAvailable.testing && this.propStoreLength.childSession.parentVersion.onGround));
            }
            internal bool DetachPciture()
            {
                return this.propStoreLength.activePath.isActive() && (this.parentVersion || (this.propStoreLength.managerLength.testing && this.propStoreLength.childSession.parentVersion.onGround));
            }
        }
        /// <summary>
        /// True while the held switch is at 1.
        /// </summary>
        private sealed class ResourceProvider
        {
            public ISwitch parentVersion;
            internal bool AttachTemplate()
            {
                return this.parentVersion.getState() == 1;
            }
        }
        /// <summary>
        /// True while IncreaseDirectory() on the global EditClient equals the stored int.
        /// </summary>
        private sealed class BookmarkProvider
        {
            public int parentVersion;
            internal bool AttachTemplate()
            {
                return PathTree.EditClient.IncreaseDirectory() == this.parentVersion;
            }
        }
        /// <summary>
        /// Holds no state. The shared instance reads everything from the global
        /// PathTree.EditClient.
        /// </summary>
        private sealed class StaticStates
        {
            public static readonly ToolbarSet.StaticStates instance = new ToolbarSet.StaticStates();
            internal IndicatorState FindSelection()
            {
                return IndicatorState.OFF;
            }
            internal bool AddMenu()
            {
                return PathTree.EditClient.SortXmlFile() && !PathTree.EditClient.onGround;
            }
            internal bool SearchConnection()
            {
                return PathTree.EditClient.SortXmlFile();
            }
            internal bool LoadMethod()
            {
                // Needs the gear down and ProcessAssistant at 120 or more.
                return PathTree.EditClient.gearDown && PathTree.EditClient.ProcessAssistant >= 120.0;
            }
            /// <summary>
            /// Math.Round with its default rounds ties to even, so a radio altitude of 2.5 gives 2.
            /// The result comes back as a double, with radioMode set to 1.
            /// </summary>
            internal double CheckActivator(out int radioMode)
            {
                radioMode = 1;
                return (int)Math.Round(PathTree.EditClient.getRadioAlt);
            }
        }
    }
}
