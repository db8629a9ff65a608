/*
 * Wires two pilot-call push switches, a chime-driven call component, two indicator lamps and an
 * attend switch into one panel. Lamp getters and the attend handler read the switches' IsActive
 * states to pick colours or to clear and set calls. A stopwatch is zeroed when the call component
 * activates and restarted when it deactivates. Each feature-flag tick then releases both push
 * switches while any is active and the stopwatch reads under 2000 ms.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace AlteLin
{
    class PilotCallPanel
    {
        public PushSwitch AttendantCall;
        public PushSwitch ExternalPowerCall;
        public SimComponent CallComponent;
        private PushSwitch[] _callSwitches;
        /// <summary>
        /// Reports an attendant call only while the call component is powered, whereas the external
        /// power call has no such power check.
        /// </summary>
        private bool AttendantCallActive
        {
            get
            {
                if(CallComponent.IsPowered)
                {
                    return AttendantCall.IsActive;
                }
                return false;
            }
        }

        private bool ExternalPowerCallActive
        {
            get
            {
                return ExternalPowerCall.IsActive;
            }
        }

        internal CyvoTor.IndicatorState CallIndicatorState
        {
            get
            {
                // Any active call switch gives green, which takes priority over the blue shown for
                // a powered component.
                if (_callSwitches.Where((callSwitch) => callSwitch.IsActive).Count() > 0)
                {
                    return CyvoTor.IndicatorState.IND_GREEN;
                }
                if(CallComponent.IsPowered)
                {
                    return CyvoTor.IndicatorState.IND_BLUE;
                }
                return CyvoTor.IndicatorState.IND_OFF;
            }
        }
        /// <summary>
        /// Reset in OnActivated and restarted in OnDeactivated, and OnTick reads its elapsed time.
        /// </summary>
        private Stopwatch _releaseTimer = new Stopwatch();
        internal PilotCallPanel(Aircraft aircraft)
        {
            ExternalPowerCall = new PushSwitch("External power receptacle pilot call", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_EXT_PILOT_CALL), aircraft.WarningState.SoundsByChime[AuralWarningManager.ChimeType.HighChime], (Element)aircraft.ActiveMode.PowerElement, null);
            AttendantCall = new PushSwitch("Flight attendant panel pilot call", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_ATTEND_PILOT_CALL), aircraft.WarningState.SoundsByChime[AuralWarningManager.ChimeType.HighChime], (Element)aircraft.ActiveMode.PowerElement, null);
            CallComponent = new SimComponent(aircraft.WarningState.SoundsByChime[AuralWarningManager.ChimeType.HILO], (Element)aircraft.ActiveMode.PowerElement);
            // Holds both call switches so that the lamp getter and OnTick can test whether any is
            // active.
            _callSwitches = new PushSwitch[] { AttendantCall, ExternalPowerCall };
            CallComponent.Activated += OnActivated;
            CallComponent.Deactivated += OnDeactivated;
            new IndicatorLamp("Call", "CALL", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_OH_CALL), PowerBus.Primary, new IndicatorLamp.IndicatorStateGetter(GetCallIndicatorState), BeldaLor.IndicatorColor.BLUE, false);
            new IndicatorLamp("Attend call", "ATTEND", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.I_MISC_ATTEND), PowerBus.Secondary, new IndicatorLamp.IndicatorStateGetter(GetAttendIndicatorState), BeldaLor.IndicatorColor.BLUE, false);
            new MultiStateSwitch("Attend", EntityResolver.ToEntityId(ObdeTro.GlobalEntityEnum.S_OH_ATTEND), PowerBus.Secondary, new MultiStateSwitch.StateChangedHandler(OnAttendStateChanged), new string[] { "Off", "Pushed" });
            AircraftOptions.FeatureFlags.Tick += OnTick;
        }

        private void OnActivated()
        {
            // Reset stops the stopwatch at zero, so OnTick keeps seeing 0 ms and releases any
            // active switch on every tick while the component stays activated.
            _releaseTimer.Reset();
        }

        private void OnDeactivated()
        {
            // Starts timing from zero, so releases happen on ticks within the first 2000 ms after
            // deactivation and stop after that.
            _releaseTimer.Restart();
        }

        private CyvoTor.IndicatorState GetCallIndicatorState()
        {
            if(ExternalPowerCallActive)
            {
                // The CALL lamp follows only the external power call, not the attendant call.
                return CyvoTor.IndicatorState.IND_CYAN;
            }
            return CyvoTor.IndicatorState.IND_OFF;
        }
        private CyvoTor.IndicatorState GetAttendIndicatorState()
        {
            // The ATTEND lamp shows the shared state: green for any active call, blue when
            // powered, off otherwise.
            return CallIndicatorState;
        }
        private void OnAttendStateChanged(int oldState, int newState)
        {
            // State 1 clears whichever calls are active, and the attendant call is cleared only
            // when the component is powered.
            if (newState == 1)
            {
                if (AttendantCallActive)
                {
                    AttendantCall.SetState(0);
                }
                if (ExternalPowerCallActive)
                {
                    ExternalPowerCall.SetState(0);
                }
                return;
            }
            if (newState > 1)
            {
                // Sets both calls only when the attend lamp would be off, meaning no active call
                // and an unpowered component.
                if (CallIndicatorState == CyvoTor.IndicatorState.IND_OFF)
                {
                    AttendantCall.SetState(1);
                    ExternalPowerCall.SetState(1);
                    return;
                }
            }
        }

        private void OnTick()
        {
            if (_callSwitches.Where((callSwitch) => callSwitch.IsActive).Count() == 0)
            {
                return;
            }
            // For example, at 2500 ms after a restart the method returns here and the switches
            // stay pushed.
            if(_releaseTimer.ElapsedMilliseconds >= 2000)
            {
                return;
            }
            AttendantCall.SetPushed(false);
            ExternalPowerCall.SetPushed(false);
        }
    }
}
