/*
 * Creates the voice-recorder status annunciator, whose state comes from LineState, and a test push
 * switch with Off and Pushed positions that calls press. Neither object is stored in a field.
 */
using System;

using ObdeTro;
using CyvoTor;

namespace AircraftSystems
{
    partial class VoiceRecorderSystem : AircraftSystem
    {
        bool tested;

        DateTime transitionStartTime = DateTime.MinValue;

        public VoiceRecorderSystem(AircraftAdapter e) : base("VoiceRecorder")
        {
            new Annunciator("Voice recorder status",
                EntityLookup.Get(GlobalEntityEnum.I_OH_VOICE_RECORDER_STATUS),
                ControlGroup.AcPower,
                LineState);

            new PushSwitch("Voice recorder test",
                EntityLookup.Get(GlobalEntityEnum.S_OH_VOICE_RECORDER_TEST),
                ControlGroup.AcPower,
                press,
                new string[] { "Off", "Pushed" });
        }
    }
}
