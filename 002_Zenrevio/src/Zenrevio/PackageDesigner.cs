/*
 * Holds the electrical subsystem's buses, batteries, chargers, generators, APU, ground power and
 * switches as fields, and builds small predicates and indicator-state functions from their state.
 * Most functions reduce to one bus or switch check mapped to true/false or OFF/BRIGHT. Nested
 * helper classes carry the state that a few indicators need, such as the TR fault light and a
 * battery discharge timer. InsertNode applies a ground-power connect or disconnect request given
 * as string key/value pairs and reports the resulting connection as an XElement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using CyvoTor;


namespace ZenreVio
{
    sealed class PackageDesigner : Subsystem
    {
        #region Attributes

        public bool masterPower { get { return masterPowerTP.EnsureIsLoaded; } }
        public bool backlightPower { get { return backlightTP.EnsureIsLoaded; } }

        #endregion

        #region Properties

        public bool mcpPower { get { return mcpMasterTP.EnsureIsLoaded; } }

        #endregion

        #region Set Variables

        public readonly Element[] masterDimSectors;
        public readonly MenuItemStack charger;
        public readonly TemplateResolver battery;
        public readonly MenuItemStack auxCharger;
        public readonly TemplateResolver auxBattery;
        public readonly Bus[] transferBus;
        public readonly Bus[] mainBus;
        public readonly Bus[] galleyBus;
        public readonly Bus[] ifeBus;
        public readonly Bus ACStandbyBus;
        public readonly Bus[] DCBus;
        public readonly Bus DCStandbyBus;
        public readonly Bus batteryBus;
        public readonly Bus hotBatteryBus;
        public readonly Bus switchedHotBatteryBus;
        public readonly Bus groundServicesBus;
        public readonly Bus switchedGround;
        public readonly StaticInverter inverter;
        public readonly TR[] TRs;
        public readonly GroupEventArgs apu;
        public readonly MenuItemService[] generators;
        public readonly ServerStream groundPower;
        public readonly DockingPaneType crossBusTieRelay;
        public readonly BitmapTable standbyPowerSwitch;
        public readonly Element batterySource;
        public readonly ConditionOptions electricPanel;

        public IconDesigner spcu;

        public readonly DriveInvoker mcpMasterTP;
        public readonly DriveInvoker backlightTP;
        public readonly DriveInvoker masterPowerTP;
        public readonly BitmapQueue<uint> batterySwitch;
        CyvoTor.preferedSource TR3Source;
        SelectionProvider leftSwitch;
        SelectionProvider rightSwitch;

        #endregion

        #region Initialize

        sealed class QueueStack
        {
            public PathTree aircraft;
            public PackageDesigner electrical;

            /// <summary>
            /// Indicator for the TR units; the rule depends on whether the landing gear reports the
            /// aircraft on the ground.
            /// </summary>
            internal CyvoTor.IndicatorState FormatContext()
            {
                if (this.aircraft.landingGear.pseu.onGround)
                {
                    // On the ground, any single failed TR lights the indicator.
                    if (electrical.TRs.Any(x => x.failed))
                    {
                        return CyvoTor.IndicatorState.BRIGHT;
                    }
                    else
                    {
                        return CyvoTor.IndicatorState.OFF;
                    }
                }
                else
                {
                    // In flight it stays OFF while TRs[0] is healthy and at least one of TRs[1]
                    // and TRs[2] is healthy. For example, TRs[1] failed with TRs[2] healthy gives
                    // OFF, while a failed TRs[0] always gives BRIGHT.
                    if (!electrical.TRs[0].failed && (!electrical.TRs[1].failed || !electrical.TRs[2].failed))
                        return CyvoTor.IndicatorState.OFF;
                    else
                        return CyvoTor.IndicatorState.BRIGHT;
                }
            }
        }

        /// <summary>
        /// True when leftSwitch.ProcessProcess() is false; DisconnectTextFile shows BRIGHT in
        /// exactly the opposite case.
        /// </summary>
        public bool LoadMethod() { return !leftSwitch.ProcessProcess(); }

        public bool CheckActivator() { return !rightSwitch.ProcessProcess(); }

        public XElement InsertNode(Dictionary<string, string> values, out bool success)
        {
            // Stays null unless a request is applied, so the reply then falls back to the ground
            // power's current state.
            bool? connected = null;
            success = true;

            if (values.ContainsKey(NetworkConverter.AttachTemplate(85036)))
            {
                bool requested;
                // A value that is not a boolean leaves success false and applies nothing.
                success = bool.TryParse(values[NetworkConverter.AttachTemplate(85036)], out requested);
                if (success)
                {
                    // Connecting is refused in the air or above 1.0 groundSpeedKTS; disconnecting
                    // is accepted anywhere.
                    if (requested && (!PathTree.EditClient.onGround || PathTree.EditClient.groundSpeedKTS > 1.0))
                    {
                        success = false;
                    }
                    else
                    {
                        groundPower.available = requested;
                        // Any accepted request clears checkLightState, as ServerStream's control
                        // setter does when connecting.
                        groundPower.checkLightState = false;
                        connected = requested;
                    }
                }
            }

            // Covers an absent key, an unparsable value and a refused request; an absent key
            // leaves success true.
            if (connected == null)
                connected = groundPower.isActive();

            // The reply's attribute uses the same key as the request.
            return new XElement(NetworkConverter.AttachTemplate(85049),
                new XAttribute(NetworkConverter.AttachTemplate(85036), connected.Value));
        }

        #endregion

        #region Process Action

        sealed class DriveEditor
        {
            public CyvoTor.Switch control;
            public System.DateTime dischargeStart;
            public PackageDesigner.QueueStack owner;

            /// <summary>
            /// setState is called only when the state actually changes.
            /// </summary>
            internal void DetachPciture(int oldState, int newState)
            {
                if (oldState != newState)
                    this.control.setState(newState, true, NetworkConverter.AttachTemplate(224721), false);
            }

            internal CyvoTor.IndicatorState CloseDisk()
            {
                // At or below 5 the timer resets, so any dip ends a discharge episode and the next
                // episode starts from zero.
                if (owner.electrical.battery.demand <= 5.0)
                {
                    dischargeStart = System.DateTime.MinValue;
                    return CyvoTor.IndicatorState.OFF;
                }

                if (owner.electrical.battery.demand > 5.0 && dischargeStart == System.DateTime.MinValue)
                    dischargeStart = System.DateTime.Now;

                TimeSpan elapsedTime = System.DateTime.Now.Subtract(dischargeStart);

                // The thresholds tighten as load grows: above 100 after 1.2 s, above 10 after 25
                // s, above 5 after 95 s. A steady 50 lights the indicator at 25 s; a steady 8
                // waits until 95 s.
                if (owner.electrical.battery.demand > 100.0 && elapsedTime.TotalMilliseconds > 1200.0)
                    return CyvoTor.IndicatorState.BRIGHT;
                if (owner.electrical.battery.demand > 10.0 && elapsedTime.TotalSeconds >= 25.0)
                    return CyvoTor.IndicatorState.BRIGHT;

                if (owner.electrical.battery.demand > 5.0 && elapsedTime.TotalSeconds >= 095.0)
                    return CyvoTor.IndicatorState.BRIGHT;

                return CyvoTor.IndicatorState.OFF;
            }
        }

        sealed class ActivitySite
        {
            public CyvoTor.Switch control;

            internal bool AttachTemplate() { return control.getState() == 1; }
        }

        private bool SortDeployment()
        {
            // True only when neither K3 nor K1 is energized and the APU is not starting;
            // ToggleProject drops the APU test.
            return !spcu.K3.energized && !spcu.K1.energized && !apu.starting;
        }

        private bool ToggleProject()
        {
            return !spcu.K3.energized && !spcu.K1.energized;
        }

        private bool GenerateStream() { return galleyBus[0].isActive(); }

        private bool BatchBuildMethod() { return galleyBus[1].isActive(); }

        private bool NavigateConnection() { return ifeBus[0].isActive(); }

        private bool OrderMenuItem() { return ifeBus[1].isActive(); }

        private CyvoTor.IndicatorState FormatXmlFile()
        {
            // The left and right switch lights mirror each other: OFF at state 1 and BRIGHT at any
            // other state.
            if (leftSwitch.getState() == 1)
                return CyvoTor.IndicatorState.OFF;
            else
                return CyvoTor.IndicatorState.BRIGHT;
        }

        private CyvoTor.IndicatorState EditStream()
        {
            if (rightSwitch.getState() == 1)
                return CyvoTor.IndicatorState.OFF;
            else
                return CyvoTor.IndicatorState.BRIGHT;
        }

        private CyvoTor.IndicatorState DisconnectTextFile()
        {
            if (!leftSwitch.ProcessProcess())
                return CyvoTor.IndicatorState.OFF;
            else
                return CyvoTor.IndicatorState.BRIGHT;
        }

        private CyvoTor.IndicatorState RegisterReference()
        {
            if (!rightSwitch.ProcessProcess())
                return CyvoTor.IndicatorState.OFF;
            else
                return CyvoTor.IndicatorState.BRIGHT;
        }

        private CyvoTor.IndicatorState EditPane()
        {
            // Each transfer bus light is OFF while its bus is active.
            if (transferBus[0].isActive())
                return CyvoTor.IndicatorState.OFF;
            else
                return CyvoTor.IndicatorState.BRIGHT;
        }

        private CyvoTor.IndicatorState CopyImage()
        {
            if (transferBus[1].isActive())
                return CyvoTor.IndicatorState.OFF;
            else
                return CyvoTor.IndicatorState.BRIGHT;
        }

        private CyvoTor.IndicatorState ProcessDirectory()
        {
            // Either switch at state 2, or an inactive APU, keeps the light OFF.
            if (this.leftSwitch.getState() == 2 || this.rightSwitch.getState() == 2 || !apu.isActive())
                return CyvoTor.IndicatorState.OFF;
            else
                return CyvoTor.IndicatorState.BRIGHT;
        }

        private CyvoTor.IndicatorState CloseView()
        {
            // OFF only while the battery bus and both standby buses are all active.
            if (batteryBus.isActive() && DCStandbyBus.isActive() && ACStandbyBus.isActive())
                return CyvoTor.IndicatorState.OFF;
            else
                return CyvoTor.IndicatorState.BRIGHT;
        }

        private bool IncreaseQueue()
        {
            if (transferBus[0].isActive() || transferBus[1].isActive())
                return true;

            return false;
        }

        private bool HideNetwork() { return masterPower; }

        /// <summary>
        /// FreeNode and ViewResource test the same pair of buses.
        /// </summary>
        private bool FreeNode()
        {
            if (DCStandbyBus.isActive() || DCBus[0].isActive())
                return true;

            return false;
        }

        private bool EditRegistry() { return transferBus[1].isActive(); }

        private bool ViewResource()
        {
            if (DCStandbyBus.isActive() || DCBus[0].isActive())
                return true;

            return false;
        }

        #endregion
    }
}
