/*
 * Models one radio control panel as a powered element. The constructor uses onStandbyBus to choose
 * the bus, the name prefix and most entity IDs, then wires encoders, switches, lamps and numeric
 * outputs to callbacks in this class. Switch callbacks change on, activeRadio and the per-radio
 * standby cache. processState, run each cycle, applies bus power, the two-second hold-to-off and
 * the sensitivity display timeout. The getters turn that state and the shared radio records in
 * PathTree.EditClient.currentId and aircraft.currentId into display values and lamp states. The
 * transfer lamp reads otherSide.activeRadio, so otherSide has to be assigned before that lamp is
 * polled.
 */
using System;
using System.Collections.Generic;
using CyvoTor;
using BeldaLor;
using ObdeTro;

namespace ZenreVio
{
    sealed class LineService : Element
    {
        /// <summary>
        /// Radio page shown on this panel, or null while the panel is off or unpowered; public
        /// because the other panel's transfer lamp reads it.
        /// </summary>
        public RadioIDEnum? activeRadio;
        /// <summary>
        /// Time the panel switch was pressed while on; MinValue means it is not being held.
        /// </summary>
        DateTime panelOffPushed = DateTime.MinValue;
        /// <summary>
        /// The opposite panel; it is assigned from outside and only GetTransferLampState reads it.
        /// </summary>
        public LineService otherSide;
        bool on;
        /// <summary>
        /// Set after a hold-to-off so that processState does not switch the panel back on while the
        /// bus is still live; bus loss or a panel-switch press clears it.
        /// </summary>
        bool poweredOff;
        /// <summary>
        /// Page selected each time the panel turns on: COM1 for the standby-bus instance and COM2
        /// otherwise.
        /// </summary>
        RadioIDEnum defaultRadio;
        PathTree aircraft;
        AnalogElement senseElement;
        /// <summary>
        /// Deadline until which the content output shows SEL; MinValue means no SEL override.
        /// </summary>
        DateTime displaySense = DateTime.MinValue;
        /// <summary>
        /// Standby values held by this panel, one per radio, so each panel keeps its own standby
        /// even for a shared radio; the standby getter fills entries lazily.
        /// </summary>
        Dictionary<RadioIDEnum, int> standbyValues = new Dictionary<RadioIDEnum, int>();
        /// <summary>
        /// Last sensitivity reading in percent, 0..100.
        /// </summary>
        int? sense = 0;

        /// <summary>
        /// A true onStandbyBus selects the standby bus and mostly _FO entities; false selects
        /// transfer bus 1 and mostly _CA entities.
        /// </summary>
        public LineService(PathTree aircraft, bool onStandbyBus) : base()
        {
            string global;
            if (!onStandbyBus)
                global = "1172";
            else
                global = "1174";
            this.aircraft = aircraft;
            string base_ = "RMP" + global;
            string g1 = base_ + "." + "GlobalOutput";
            // processState treats isActive() as power from this bus: losing it turns the panel off
            // and clears the page.
            connect(onStandbyBus ? aircraft.electrical.ACStandbyBus : aircraft.electrical.transferBus[1]); // connect to the PowerBus
            // Encoder step counts go to TuneStandbyOuter and TuneStandbyInner, which change only
            // the cached standby value of the current page.
            new IOEncoder(base_ + "." + "MenuItemSelect", StubDesigner.DisableDisk(onStandbyBus ? GlobalEntityEnum.COMM_RMPModeSelect_FO : GlobalEntityEnum.COMM_RMPModeSelect_CA), Domain.Communication, TuneStandbyOuter);
            new IOEncoder(base_ + "." + "MenuItemStep", StubDesigner.DisableDisk(onStandbyBus ? GlobalEntityEnum.COMM_RMPModeStep_FO : GlobalEntityEnum.COMM_RMPModeStep_CA), Domain.Communication, TuneStandbyInner);

            // Each call makes a page-select switch on the first entity and its lamp on the second,
            // bound to the given radio.
            AddRadioPage(base_ + "." + "VHF1Switch", onStandbyBus ? GlobalEntityEnum.COMM_RMPVHFPanelOn_FO : GlobalEntityEnum.COMM_RMPVHFPanelOn_CA, onStandbyBus ? GlobalEntityEnum.COMM_RMPVHFPanelOff_FO : GlobalEntityEnum.COMM_RMPVHFPanelOff_CA, RadioIDEnum.COM1);
            AddRadioPage(base_ + "." + "VHF2Switch", onStandbyBus ? GlobalEntityEnum.COMM_RMPVHF2PanelOn_FO : GlobalEntityEnum.COMM_RMPVHF2PanelOn_CA, onStandbyBus ? GlobalEntityEnum.COMM_RMPVHF2PanelOff_FO : GlobalEntityEnum.COMM_RMPVHF2PanelOff_CA, RadioIDEnum.COM2);
            AddRadioPage(base_ + "." + "VHF3Switch", onStandbyBus ? GlobalEntityEnum.COMM_RMPVHF3PanelOn_FO : GlobalEntityEnum.COMM_RMPVHF3PanelOn_CA, onStandbyBus ? GlobalEntityEnum.COMM_RMPVHF3PanelOff_FO : GlobalEntityEnum.COMM_RMPVHF3PanelOff_CA, RadioIDEnum.COM3);
            AddRadioPage(base_ + "." + "ADFSwitch", onStandbyBus ? GlobalEntityEnum.COMM_RMPADFPanelOn_FO : GlobalEntityEnum.COMM_RMPADFPanelOn_CA, onStandbyBus ? GlobalEntityEnum.COMM_RMPADFPanelOff_FO : GlobalEntityEnum.COMM_RMPADFPanelOff_CA, RadioIDEnum.ADF1);
            AddRadioPage(base_ + "." + "ADF2Switch", onStandbyBus ? GlobalEntityEnum.COMM_RMPADF2PanelOn_FO : GlobalEntityEnum.COMM_RMPADF2PanelOn_CA, onStandbyBus ? GlobalEntityEnum.COMM_RMPADF2PanelOff_FO : GlobalEntityEnum.COMM_RMPADF2PanelOff_CA, RadioIDEnum.ADF2);

            AddRadioPage(base_ + "." + "VORSwitch", onStandbyBus ? GlobalEntityEnum.COMM_RMPVOR1PanelOn_FO : GlobalEntityEnum.COMM_RMPVOR1PanelOn_CA, onStandbyBus ? GlobalEntityEnum.COMM_RMPVOR1PanelOff_FO : GlobalEntityEnum.COMM_RMPVOR1PanelOff_CA, RadioIDEnum.VOR1);
            AddRadioPage(base_ + "." + "VOR2Switch", onStandbyBus ? GlobalEntityEnum.COMM_RMPHF1PanelOn_FO : GlobalEntityEnum.COMM_RMPHF1PanelOn_CA, onStandbyBus ? GlobalEntityEnum.COMM_RMPHF1PanelOff_FO : GlobalEntityEnum.COMM_RMPHF1PanelOff_CA, RadioIDEnum.HF1);
            AddRadioPage(base_ + "." + "MLSSwitch", onStandbyBus ? GlobalEntityEnum.COMM_RMPHF2PanelOn_FO : GlobalEntityEnum.COMM_RMPHF2PanelOn_CA, onStandbyBus ? GlobalEntityEnum.COMM_RMPHF2PanelOff_FO : GlobalEntityEnum.COMM_RMPHF2PanelOff_CA, RadioIDEnum.HF2);

            // Panel switch presses go to OnPanelSwitch (power on and hold-to-off); RightSwitch
            // presses go to OnTransferSwitch, which swaps active and standby.
            new Switch(g1 + "." + "FlipSwitch", StubDesigner.DisableDisk(onStandbyBus ? GlobalEntityEnum.COMM_RMPFlipFlop_FO : GlobalEntityEnum.COMM_RMPFlipFlop_CA), Domain.Communication, OnPanelSwitch, Switch.noRest, Switch.center);
            new Switch(g1 + "." + "RightSwitch", StubDesigner.DisableDisk(onStandbyBus ? GlobalEntityEnum.COMM_RMPSplitRightPress_FO : GlobalEntityEnum.COMM_RMPSplitRightPress_CA), Domain.Communication, OnTransferSwitch, Switch.noRest, Switch.center);

            new Indicator(base_ + "." + "AudioIndicator", StubDesigner.DisableDisk(onStandbyBus ? GlobalEntityEnum.COMM_RMPAudioLampOn_FO : GlobalEntityEnum.COMM_RMPAudioLampOn_CA), Domain.Communication, GetAmLampState);
            // The lamp and the switch share the name AudioIndicator but use separate entities.
            new Switch(base_ + "." + "AudioIndicator", StubDesigner.DisableDisk(onStandbyBus ? GlobalEntityEnum.COMM_RMPAudioPanelOff_FO : GlobalEntityEnum.COMM_RMPAudioPanelOff_CA), Domain.Communication, OnAmSwitch, Switch.noRest, Switch.center);
            // The lambda captures onStandbyBus, so the lamp knows which radios count as the other
            // side's.
            new Indicator(base_ + ".TransferIndicator", StubDesigner.DisableDisk(onStandbyBus ? GlobalEntityEnum.COMM_RMPTransferLampOn_FO : GlobalEntityEnum.COMM_RMPTransferLampOn_CA), Domain.Communication, () => GetTransferLampState(onStandbyBus));

            // Initial page; the first processState clears it if the bus is unpowered.
            activeRadio = defaultRadio = onStandbyBus ? RadioIDEnum.COM1 : RadioIDEnum.COM2;

            new NumericalOutput(base_ + "." + "Display", StubDesigner.DisableDisk(onStandbyBus ? GlobalEntityEnum.COMM_Display_CA : GlobalEntityEnum.COMM_Display), Domain.Communication, GetDisplayMode, 0.0);
            new NumericalOutput(base_ + "." + "Active", StubDesigner.DisableDisk(onStandbyBus ? GlobalEntityEnum.COMM_Active_FO : GlobalEntityEnum.COMM_Active), Domain.Communication, GetActiveValue, 0.0);
            new NumericalOutput(base_ + "." + "Standby", StubDesigner.DisableDisk(onStandbyBus ? GlobalEntityEnum.COMM_Standby_FO : GlobalEntityEnum.COMM_Standby), Domain.Communication, GetDisplayContent, 0.0);
            new NumericalOutput(base_ + "." + "DisplayContent", StubDesigner.DisableDisk(onStandbyBus ? GlobalEntityEnum.COMM_DisplayContent_CA : GlobalEntityEnum.COMM_DisplayContent), Domain.Communication, GetStandbyValue, 0.0);
            // Raw range is 0..255; processState rescales it to percent.
            senseElement = new AnalogElement(base_ + "." + "Sense", Domain.Communication, StubDesigner.DisableDisk(onStandbyBus ? GlobalEntityEnum.COMM_RMPSensitivity_FO : GlobalEntityEnum.COMM_RMPSensitivity_CA), 0, 255, true, null);
        }
        /// <summary>
        /// The getter copies the shared record's standbyInt into the cache the first time each
        /// radio is read, then returns only the cached value. With no page selected it returns 0,
        /// and the setter does nothing.
        /// </summary>
        int standby
        {
            get
            {
                if (activeRadio.HasValue)
                {
                    if (!standbyValues.ContainsKey(activeRadio.Value))
                    {
                        standbyValues[activeRadio.Value] = PathTree.EditClient.currentId[activeRadio.Value].standbyInt;
                    }
                    return standbyValues[activeRadio.Value];
                }
                else
                    return 0;
            }
            set
            {
                if (activeRadio.HasValue)
                {
                    standbyValues[activeRadio.Value] = value;
                }
            }
        }
        /// <summary>
        /// In the three tuning modes this returns the cached standby, in SEL the sensitivity
        /// percent, and 0 otherwise; GetDisplayContent overwrites valid with 1.
        /// </summary>
        double GetStandbyValue(out int valid)
        {
            valid = 1;
            switch ((RMPDisplayMode)GetDisplayContent(out valid))
            {
                case RMPDisplayMode.VHF:
                case RMPDisplayMode.ILS_VOR_MLS_BFO:
                case RMPDisplayMode.ILS_VOR_MLS_BFO_DME:
                    return standby;
                case RMPDisplayMode.SEL:
                    return sense.Value;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Gives 0 while off. While a SEL deadline is pending it gives SEL whatever the page is;
        /// otherwise it maps the radio type to a mode. A null page, or a radio not listed, falls
        /// through to 0.
        /// </summary>
        double GetDisplayContent(out int valid)
        {
            valid = 1;
            if (on)
            {
                if (displaySense == DateTime.MinValue)
                {
                    if (activeRadio.HasValue)
                        switch (activeRadio.Value)
                        {
                            case RadioIDEnum.HF1: return (int)RMPDisplayMode.VHF;
                            case RadioIDEnum.HF2: return (int)RMPDisplayMode.VHF;
                            case RadioIDEnum.COM1: return (int)RMPDisplayMode.VHF;
                            case RadioIDEnum.COM2: return (int)RMPDisplayMode.VHF;
                            case RadioIDEnum.COM3: return (int)RMPDisplayMode.VHF;
                            case RadioIDEnum.ADF1: return (int)RMPDisplayMode.ILS_VOR_MLS_BFO;
                            case RadioIDEnum.ADF2: return (int)RMPDisplayMode.ILS_VOR_MLS_BFO;
                            case RadioIDEnum.VOR1: return (int)RMPDisplayMode.ILS_VOR_MLS_BFO_DME;
                        }
                }
                else
                    return (int)RMPDisplayMode.SEL;
            }
            // Reached when the panel is off, no page is selected, or the radio has no case above.
            return 0;
        }

        /// <summary>
        /// Reads the shared record's activeInt only when GetDisplayMode's code casts to one of the
        /// three tuning modes; BLANK, SEL and any other code give 0.
        /// </summary>
        double GetActiveValue(out int valid)
        {
            valid = 1;
            switch ((RMPDisplayMode)GetDisplayMode(out valid))
            {
                case RMPDisplayMode.VHF:
                case RMPDisplayMode.ILS_VOR_MLS_BFO:
                case RMPDisplayMode.ILS_VOR_MLS_BFO_DME:
                    return PathTree.EditClient.currentId[activeRadio.Value].activeInt;
                case RMPDisplayMode.BLANK:
                case RMPDisplayMode.SEL:
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Unlike GetDisplayContent this ignores displaySense, so the active output keeps its mode
        /// during a sensitivity change. For COM and HF pages the code is 5 when the record's data
        /// flag is set and 2 otherwise.
        /// </summary>
        double GetDisplayMode(out int valid)
        {
            valid = 1;
            if (on)
            {
                if (activeRadio.HasValue)
                    switch (activeRadio.Value)
                    {
                        case RadioIDEnum.HF1: return aircraft.currentId[activeRadio.Value].data ? 5 : 2;
                        case RadioIDEnum.HF2: return aircraft.currentId[activeRadio.Value].data ? 5 : 2;
                        case RadioIDEnum.COM1: return aircraft.currentId[activeRadio.Value].data ? 5 : 2;
                        case RadioIDEnum.COM2: return aircraft.currentId[activeRadio.Value].data ? 5 : 2;
                        case RadioIDEnum.COM3: return aircraft.currentId[activeRadio.Value].data ? 5 : 2;
                        case RadioIDEnum.ADF1: return (int)RMPDisplayMode.ILS_VOR_MLS_BFO;
                        case RadioIDEnum.ADF2: return (int)RMPDisplayMode.ILS_VOR_MLS_BFO;
                        case RadioIDEnum.VOR1: return (int)RMPDisplayMode.ILS_VOR_MLS_BFO_DME;
                    }
            }
            return 0;
        }
        /// <summary>
        /// The order of steps matters: power-on, then bus loss, then the hold timeout, so a hold
        /// that has run long enough wins in the same cycle.
        /// </summary>
        public override void processState()
        {
            // Bus power turns the panel on with the default page, unless a hold-to-off has latched
            // poweredOff.
            if (!poweredOff)
            {
                if (isActive())
                {
                    if (!on)
                    {
                        on = true;
                        activeRadio = defaultRadio;
                    }
                }
            }
            // Clearing poweredOff on bus loss means the panel turns on by itself once power
            // returns.
            if (!isActive())
            {
                poweredOff = false;
                on = false;
                activeRadio = null;
            }
            if (panelOffPushed != DateTime.MinValue)
            {
                // After a 2.0 s hold the panel turns off and latches poweredOff. panelOffPushed is
                // not reset here, so this repeats every cycle until release sets it back to
                // MinValue.
                if (DateTime.Now.Subtract(panelOffPushed).TotalSeconds >= 2.0)
                {
                    on = false;
                    activeRadio = null;
                    poweredOff = true;
                }
            }
            // Once the deadline passes, the content output drops back from SEL to the page's mode.
            if (displaySense != DateTime.MinValue)
            {
                if (DateTime.Now.CompareTo(displaySense) >= 0)
                {
                    displaySense = DateTime.MinValue;
                }
            }



            if (on)
            {
                // Example: a raw value of 128 gives 100*128/255 = 50.2, rounded to 50.
                int val = (int)Math.Round(100 * this.senseElement.getValue() / 255.0);
                if (this.sense.HasValue)
                {
                    // A changed reading restarts a 3 s SEL display. Readings are taken only while
                    // on, so a knob moved while off shows SEL on the first powered cycle.
                    if (this.sense.Value != val)
                    {
                        this.sense = val;
                        this.displaySense = DateTime.Now.AddSeconds(3.0);
                    }
                }
                this.sense = val;
            }
        }

        /// <summary>
        /// Pressing the switch selects radioSwitched; the lamp is bright while that radio is the
        /// current page.
        /// </summary>
        void AddRadioPage(string name, GlobalEntityEnum onEntity, GlobalEntityEnum offEntity, RadioIDEnum radioSwitched)
        {
            new Switch(name, StubDesigner.DisableDisk(onEntity), Domain.Communication, (i1, i2) => SelectRadio(i1, i2, radioSwitched), Switch.noRest, Switch.center);

            new Indicator(name + "Lamp", StubDesigner.DisableDisk(offEntity), Domain.Communication, () => GetPageLampState(radioSwitched));
        }

        void SelectRadio(int i1, int i2, RadioIDEnum radioSwitched)
        {
            // Only a press edge (new value 1) while on changes the page; releases and repeated
            // values are ignored.
            if (i1 != i2)
            {
                if (i2 == 1)
                {
                    if (on)
                    {
                        activeRadio = radioSwitched;
                    }
                }
            }
        }

        IndicatorState GetPageLampState(RadioIDEnum radio)
        {
            if (activeRadio == radio && on)
                return IndicatorState.BRIGHT;
            else
                return IndicatorState.OFF;
        }

        /// <summary>
        /// Lights only on an ADF page whose shared record has AMModulation set.
        /// </summary>
        private IndicatorState GetAmLampState()
        {
            if ((activeRadio == RadioIDEnum.ADF1 || activeRadio == RadioIDEnum.ADF2) && on && aircraft.currentId[activeRadio.Value].AMModulation)
                return IndicatorState.BRIGHT;
            else
                return IndicatorState.OFF;
        }

        /// <summary>
        /// On a press with an ADF page selected, this toggles AMModulation in the shared record, so
        /// both panels see the change.
        /// </summary>
        void OnAmSwitch(int i1, int i2)
        {
            if (i1 != i2)
            {
                if (i2 == 1)
                    if (activeRadio == RadioIDEnum.ADF1 || activeRadio == RadioIDEnum.ADF2)
                    {
                        var radio = aircraft.currentId[activeRadio.Value];
                        radio.AMModulation = !radio.AMModulation;
                    }
            }
        }

        /// <summary>
        /// Bright when this panel shows one of the other side's radios, or the other panel shows
        /// one of this side's. COM3 counts for either panel. Example: a non-standby panel on COM3
        /// lights the lamp; a standby-bus panel on COM1 does not, unless the other panel is on
        /// COM1, ADF1 or HF1.
        /// </summary>
        IndicatorState GetTransferLampState(bool onStandbyBus)
        {
            if (!on)
                return IndicatorState.OFF;
            if (onStandbyBus)
            {
                if (activeRadio == RadioIDEnum.COM2 || activeRadio == RadioIDEnum.COM3 || activeRadio == RadioIDEnum.ADF2 || activeRadio == RadioIDEnum.HF2
                    || otherSide.activeRadio == RadioIDEnum.COM1 || otherSide.activeRadio == RadioIDEnum.ADF1 || otherSide.activeRadio == RadioIDEnum.HF1)
                    return IndicatorState.BRIGHT;
            }
            else
            {
                if (activeRadio == RadioIDEnum.COM1 || activeRadio == RadioIDEnum.COM3 || activeRadio == RadioIDEnum.ADF1 || activeRadio == RadioIDEnum.HF1
                    || otherSide.activeRadio == RadioIDEnum.COM2 || otherSide.activeRadio == RadioIDEnum.ADF2 || otherSide.activeRadio == RadioIDEnum.HF2)
                    return IndicatorState.BRIGHT;
            }
            return IndicatorState.OFF;
        }

        /// <summary>
        /// Passes the step count and the current standby to the shared record's ViewResource and
        /// stores the result in this panel's cache only; the record's standbyInt is not written.
        /// </summary>
        void TuneStandbyOuter(int steps)
        {
            if (on)
            {
                if (activeRadio.HasValue)
                    standby = PathTree.EditClient.currentId[activeRadio.Value].ViewResource(steps, standby);
            }
        }

        /// <summary>
        /// Works the same way as TuneStandbyOuter but goes through AttachRegistry.
        /// </summary>
        void TuneStandbyInner(int steps)
        {
            if (on)
            {
                if (activeRadio.HasValue)
                    standby = PathTree.EditClient.currentId[activeRadio.Value].AttachRegistry(steps, standby);
            }
        }

        /// <summary>
        /// A press while off turns the panel on with the default page. A press while on only starts
        /// the hold timer, so a short press does nothing, and a release cancels the timer.
        /// </summary>
        void OnPanelSwitch(int i1, int i2)
        {
            if (i1 != i2)
            {
                
                if (!on && i2==1)
                {
                    on = true;
                    activeRadio = defaultRadio;
                    poweredOff = false;
                }
                else if (i2 == 1)
                    panelOffPushed = DateTime.Now;
                else
                    panelOffPushed = DateTime.MinValue;
            }
        }
        
        /// <summary>
        /// Swaps only when this panel already has a cache entry for the page, meaning its standby
        /// was read or tuned. Example: shared activeInt 5 and cached standby 7 become activeInt 7
        /// and cached standby 5.
        /// </summary>
        void OnTransferSwitch(int i1, int i2)
        {
            if (i1 != i2)
            {
                if (i2==1)
                    if (activeRadio.HasValue)
                        if (standbyValues.ContainsKey(activeRadio.Value))
                        {
                            int i = PathTree.EditClient.currentId[activeRadio.Value].activeInt;
                            PathTree.EditClient.currentId[activeRadio.Value].activeInt = standbyValues[activeRadio.Value];
                            standbyValues[activeRadio.Value] = i;
                        }
            }
        }
    }
}
