/*
 * Builds the pilot call panel. Two call indicators share the high chime, and a call switch uses
 * the HILO chime. The call switch drives a stopwatch, so the elapsed time measures how long the
 * switch has been held. Two disarm switches and an attend switch are also created, with no
 * references kept to them. The panel then subscribes to change notifications from the default
 * registry.
 */
using System.Diagnostics;

namespace Aircraft_Systems
{
    partial class PilotCallPanel
    {
        public CallIndicator AttendantCallIndicator;
        public CallIndicator ExternalPowerCallIndicator;
        public CallSwitch CallSwitch;

        private CallIndicator[] indicators;

        Stopwatch callTimer = new Stopwatch();

        internal PilotCallPanel(AircraftBridge bridge)
        {
            ExternalPowerCallIndicator = new CallIndicator("External power receptacle pilot call", EntityLookup.Resolve(ObdeTro.GlobalEntityEnum.S_EXT_PILOT_CALL)
                , bridge.AuralWarnings.Chimes[AuralWarningSystem.ChimeType.High]);
            AttendantCallIndicator = new CallIndicator("Flight attendant panel pilot call", EntityLookup.Resolve(ObdeTro.GlobalEntityEnum.S_ATTEND_PILOT_CALL)
                , bridge.AuralWarnings.Chimes[AuralWarningSystem.ChimeType.High]);

            CallSwitch = new CallSwitch();
            CallSwitch.AttachChime(bridge.AuralWarnings.Chimes[AuralWarningSystem
                .ChimeType.HILO]);

            indicators = new CallIndicator[]
            {
                AttendantCallIndicator, ExternalPowerCallIndicator
            };

            // Reset stops the timer and sets it to zero, so the elapsed time reads zero whenever
            // the switch is released.
            CallSwitch.Released += delegate
            {
                callTimer.Reset();
            };

            CallSwitch.Pressed += delegate
            {
                // Restart sets the timer to zero and starts it in one step, so each press is timed
                // from zero instead of adding to an earlier hold.
                callTimer.Restart();
            };

            new DisarmSwitch("Call", "CALL", EntityLookup.Resolve(ObdeTro.GlobalEntityEnum.I_OH_CALL), ControlGroups
                .Overhead, GetCallLightState, BeldaLor.IndicatorColor.BLUE);

            // The delegate reads CallIndicatorState each time the switch asks, instead of taking
            // the value once here.
            new DisarmSwitch("Attend call", "ATTEND", EntityLookup.Resolve(ObdeTro.GlobalEntityEnum.I_MISC_ATTEND), ControlGroups.Attendant, delegate
            {
                return CallIndicatorState;
            }, BeldaLor.IndicatorColor.BLUE);


            new MultiStateSwitch("Attend", EntityLookup.Resolve(ObdeTro.GlobalEntityEnum.S_OH_ATTEND), ControlGroups
                .Attendant, OnAttendSwitchChanged, new string[] { "Off", "Pushed" });

            // Attaching this handler to the shared default registry keeps this panel reachable
            // from it for as long as the handler stays attached.
            CacheRegistry.Default.Changed += OnRegistryChanged;
        }
    }
}
