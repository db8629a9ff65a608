/*
 * Handles the overhead voice recorder status light and its Test pushbutton. The light shows ON
 * only while the testing flag is set, and a switch change handler is registered for the button.
 */
using CyvoTor;
using System;
namespace AircraftSystems
{
    partial class VoiceRecorderIndicator : CockpitComponent
    {
        private bool testing;

        private DateTime testEnd = DateTime.MinValue;

        public VoiceRecorderIndicator(AircraftModel aircraft) : base("VoiceRecorder")
        {
            // Unlike the other lights in these systems, this one is created without a power source
            // argument.
            new IndicatorLight("Voice recorder status", EntityLookup.Get(ObdeTro.GlobalEntityEnum.I_OH_VOICE_RECORDER_STATUS), AnnunciatorPanel.Overhead, new IndicatorLight.StateGetter(GetStatusState));
            new MultiPositionSwitch("Voice recorder test", EntityLookup.Get(ObdeTro.GlobalEntityEnum.S_OH_VOICE_RECORDER_TEST), AnnunciatorPanel.Overhead, new MultiPositionSwitch.ActionHandler(OnTestChanged), new string[]
            {
                "Off",
                "Pushed"
            });
        }

        private IndicatorState GetStatusState()
        {
            // The light is driven only by testing, not by any power state.
            return (!this.testing) ? IndicatorState.OFF : IndicatorState.ON;
        }
    }
}
