/*
 * Models one of two paired units (id 1 or 2) linked through ClearRegistry. Each chooses a mode 0,
 * 1 or 2 from its selector, the partner unit, the aircraft state and the bleed switches. From that
 * it derives demand on its air and power sources, whether its recirculation fan runs, and which
 * duct temperatures it writes into the DeviceCollection zones. Both units need ClearRegistry
 * before processState, because SortAssembly dereferences other on every call. Unit 1 feeds
 * zones[0] and unit 2 feeds zones[1] and zones[2], while a lone unit computes its output from all
 * zones.
 */
using System.Linq;
using CyvoTor;

namespace ZenreVio
{
    internal sealed class PathInfo : Element
    {
        /// <summary>
        /// Mode 1 demands 12 and mode 2 demands 15 (×1.25); the matching outputs are 0.75 and
        /// 0.9375.
        /// </summary>
        private static readonly double bleedDemand = 12.0;
        public int mode { get; private set; }
        public bool requestedOn
        {
            get
            {
                return this.modeSelector.getState() != 0;
            }
        }
        public ISwitch Format()
        {
            return this.modeSelector;
        }

        private int id;
        private Switch modeSelector;
        private PathInfo other;
        private PathTree aircraft;
        private Switch[] bleedairSwitch;
        private Switch recircFan;
        private ISwitch trimairSwitch;
        private Element powerSource;
        private Element recircPowerSource;
        private Element airSource;
        private double _output;
        private bool ramDoor;
        private DeviceCollection[] zones;
        internal double outputTemp;
        private bool airsourceOK;
        /// <summary>
        /// Set from LoadProject each processState and read by the partner unit's SortAssembly.
        /// </summary>
        internal bool operating;

        /// <summary>
        /// parentVersion is the id, 1 or 2; the enum ids and name text are chosen by id == 1, so
        /// any other value gets unit 2's set.
        /// </summary>
        public PathInfo(int parentVersion, Element propStoreLength, Element keywordsMap, Element dataAvailable, PathTree activePath, Switch[] managerLength, ISwitch parentNames, DeviceCollection[] generatorAvailable) : base(DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(169626), (object)parentVersion))
        {
            string text = (parentVersion == 1) ? NetworkConverter.AttachTemplate(50152) : NetworkConverter.AttachTemplate(36848);
            this.aircraft = activePath;
            this.id = parentVersion;
            this.airSource = propStoreLength;
            this.powerSource = keywordsMap;
            this.bleedairSwitch = managerLength;
            this.trimairSwitch = parentNames;
            this.recircPowerSource = dataAvailable;
            this.zones = generatorAvailable;
            string componentName = ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(169635), text);
            short[] array = StreamType.DisableDisk(1);
            array[0] = 36;
            base.addFailure(new Failure(componentName, null, new ATA(array), NetworkConverter.AttachTemplate(169646), NetworkConverter.AttachTemplate(169626), (parentVersion == 1) ? NetworkConverter.AttachTemplate(19094) : NetworkConverter.AttachTemplate(19103), MenuItemLayout.DisableDisk(1)));
            new Indicator(ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(169635), text), NetworkConverter.AttachTemplate(170070), StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)((parentVersion == 1) ? 246 : 247)), BeldaLor.Domain.Pneumatic, activePath.electrical.masterDimSectors[0], new Indicator.calculateState(this.QuoteStream), TemplateStack.SearchDomain(warningGroupEnum.AIR_COND));
            string[] recircFanStates = AddinStack.DisableDisk(2);
            recircFanStates[0] = NetworkConverter.AttachTemplate(20761);
            recircFanStates[1] = NetworkConverter.AttachTemplate(87143);
            Switch switch2 = this.recircFan = new Switch(ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(170079), text), StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)((parentVersion == 1) ? 248 : 249)), BeldaLor.Domain.Pneumatic, recircFanStates);
            new IOGate(WindowFactory.DisableDisk(NetworkConverter.AttachTemplate(170079), text, NetworkConverter.AttachTemplate(170102)), BeldaLor.Domain.Pneumatic, StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)((parentVersion == 1) ? 694 : 695)), new IOGate.calculateState(this.ResolvePath));
            // Quick start binds the recirculation fan and the mode selector to state 0 for Cold
            // and state 1 for Ground.
            Quickstart.bind(Quickstart.QuickStartOptionEnum.Cold, switch2, 0);
            Quickstart.bind(Quickstart.QuickStartOptionEnum.Ground, switch2, 1);
            // processDemand depends on the power source element.
            base.processDemand_dependsOn(keywordsMap);
            base.connect(propStoreLength);
            string[] modeStates = AddinStack.DisableDisk(3);
            modeStates[0] = NetworkConverter.AttachTemplate(20761);
            modeStates[1] = NetworkConverter.AttachTemplate(87143);
            modeStates[2] = NetworkConverter.AttachTemplate(81369);
            Switch switch5 = this.modeSelector = new Switch(DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(169635), (object)parentVersion), StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)((parentVersion == 1) ? 250 : 251)), BeldaLor.Domain.Pneumatic, modeStates);
            Quickstart.bind(Quickstart.QuickStartOptionEnum.Cold, switch5, 0);
            Quickstart.bind(Quickstart.QuickStartOptionEnum.Ground, switch5, 1);
            new Indicator(ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(170119), text), NetworkConverter.AttachTemplate(170158), StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)((parentVersion == 1) ? 252 : 253)), BeldaLor.Domain.Pneumatic, activePath.electrical.masterDimSectors[0], new Indicator.calculateState(this.IncreaseSymbol), BeldaLor.IndicatorColor.GREEN);
            new IOGate(WindowFactory.DisableDisk(NetworkConverter.AttachTemplate(169635), text, NetworkConverter.AttachTemplate(170195)), BeldaLor.Domain.Pneumatic, StubDesigner.DisableDisk((ObdeTro.GlobalEntityEnum)((parentVersion == 1) ? 696 : 697)), new IOGate.calculateState(this.ExitCommand));
        }

        public void ClearRegistry(PathInfo parentVersion)
        {
            this.other = parentVersion;
        }

        /// <summary>
        /// CleanVector needs only a nonzero mode and power; LoadProject also needs the element
        /// unfailed and airsourceOK from the previous pass.
        /// </summary>
        public bool CleanVector()
        {
            return this.mode > 0 && this.powerSource.isActive();
        }

        public bool LoadProject()
        {
            return this.CleanVector() && !base.failed && this.airsourceOK;
        }

        /// <summary>
        /// Trim in state 0 with both units running sends each unit's target to its own zones; unit
        /// 2 uses the mean of zones 1 and 2. With zones at 20, 22 and 25 that is 23.5. A lone unit
        /// there averages all zones but writes no zone inputs.
        /// </summary>
        private void SortAssembly()
        {
            if(operating)
            {
                if(this.trimairSwitch.getState() == 0)
                {
                    if(other.operating)
                    {
                        outputTemp = id == 1 ? zones[0].selectedTemperature : (zones[1].selectedTemperature + zones[2].selectedTemperature) / 2d;
                        if (id == 1)
                        {
                            zones[0].ductInputTemp = outputTemp;
                        } else
                        {
                            zones[1].ductInputTemp = zones[2].ductInputTemp = outputTemp;
                        }
                    } else
                    {
                        outputTemp = zones.Average((a) => a.selectedTemperature);
                    }
                } else
                {
                    // With trim on, the output takes the coldest target, yet each zone gets its
                    // own selection. Example: zones 22 and 25 give unit 2 an output of 22, with
                    // zones[1] at 22 and zones[2] at 25.
                    if (other.operating)
                    {
                        outputTemp = id == 1 ? zones[0].selectedTemperature : (zones[1].selectedTemperature < zones[2].selectedTemperature ? zones[1].selectedTemperature : zones[2].selectedTemperature);
                    }
                    else
                    {
                        outputTemp = zones.Min((a) => a.selectedTemperature);
                    }
                    if(id == 1)
                    {
                        zones[0].ductInputTemp = zones[0].selectedTemperature;
                    } else
                    {
                        zones[1].ductInputTemp = zones[1].selectedTemperature;
                        zones[2].ductInputTemp = zones[2].selectedTemperature;
                    }
                }
            } else
            {
                // The zones are cleared to null only when neither unit operates. If the partner
                // has not run yet this pass, its operating value is from the last pass.
                if(!other.operating)
                {
                    double? override_ = null;
                    zones[0].ductInputTemp = zones[1].ductInputTemp = zones[2].ductInputTemp = override_;
                }
            }
        }

        /// <summary>
        /// On the ground unit 2's fan runs whenever it is switched on and powered, and unit 1's
        /// runs unless both units are in mode 2. In flight both units must pass LoadProject; then
        /// unit 1 runs only when neither is in mode 2, and unit 2 unless both are.
        /// </summary>
        public bool PrintProcess()
        {
            if (this.recircFan.getState() == 0 || !this.recircPowerSource.isActive())
            {
                return false;
            }
            if (this.aircraft.onGround)
            {
                if (this.id == 2)
                {
                    return true;
                }
                return this.mode != 2 || this.other.mode != 2;
            } else
            {
                if (!LoadProject() || !other.LoadProject()) return false;
                if (id == 1)
                {
                    return mode != 2 ? other.mode != 2 : false;
                } else
                {
                    return mode == 2 ? other.mode != 2 : true;
                }
            }
        }

        /// <summary>
        /// Selector 0 gives mode 0 and selector 2 forces mode 2. Otherwise mode 1 when the partner
        /// is available; failing that, mode 2 in flight with OrderServer() true or with both bleed
        /// switches at 0, else mode 1.
        /// </summary>
        public override void processState()
        {
            if (this.modeSelector.getState() == 0)
            {
                this.mode = 0;
            }
            else if (this.modeSelector.getState() == 2)
            {
                this.mode = 2;
            }
            else if (this.other.LoadProject())
            {
                this.mode = 1;
            }
            else if ((this.aircraft.OrderServer() && !this.aircraft.onGround) || (this.bleedairSwitch[0].getState() == 0 && this.bleedairSwitch[1].getState() == 0))
            {
                this.mode = 2;
            }
            else
            {
                this.mode = 1;
            }
            this.ramDoor = (this.aircraft.onGround || !this.aircraft.OrderServer());
            // operating is computed before airsourceOK is refreshed, so it uses the previous
            // pass's air supply.
            operating = LoadProject();
            SortAssembly();
            this.airsourceOK = this.airSource.supply > 1.0;
        }

        public override void processDemand()
        {
            // Example: mode 2 with the fan running gives 15 × 0.75 = 11.25 on this element, plus 2
            // and 1 on the power source.
            double num = (this.mode == 0) ? 0.0 : ((this.mode == 1) ? PathInfo.bleedDemand : (1.25 * PathInfo.bleedDemand));
            this._output = ((this.mode == 0) ? 0.0 : ((this.mode == 1) ? 0.75 : (1.25 * 0.75)));
            if (!this.LoadProject())
            {
                num = (this._output = 0.0);
            }
            if (this.PrintProcess())
            {
                num *= 0.75;
                this.powerSource.incDemand(2.0);
            }
            base.incDemand(num);
            // The power demand of 1 is added for any nonzero mode, even when LoadProject failed.
            this.powerSource.incDemand((double)((this.mode == 0) ? 0 : 1));
        }

        /// <summary>
        /// Returns the output set by the latest processDemand.
        /// </summary>
        public double ConnectForm()
        {
            return this._output;
        }

        private IndicatorState QuoteStream()
        {
            if (!base.failed || !this.CleanVector())
            {
                return IndicatorState.BRIGHT;
            }
            return IndicatorState.BRIGHT;
        }

        /// <summary>
        /// IOGate state for the recirculation fan output.
        /// </summary>
        private bool ResolvePath()
        {
            return this.PrintProcess();
        }

        private IndicatorState IncreaseSymbol()
        {
            if (!this.ramDoor)
            {
                return IndicatorState.BRIGHT;
            }
            return IndicatorState.BRIGHT;
        }

        /// <summary>
        /// IOGate state for this unit's running output.
        /// </summary>
        private bool ExitCommand()
        {
            return this.LoadProject();
        }
    }
}
