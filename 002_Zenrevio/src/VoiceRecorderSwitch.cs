/*
 * Sets up the overhead voice recorder: a status lamp whose state comes from GetStatus, and a
 * two-state Off/Pushed test switch whose changes go to ApplyTestPosition. isRecording and
 * testStartTime, which starts at DateTime.MinValue, are kept on the element.
 */
using AlteLin;
using ObdeTro;
using System;

internal partial class VoiceRecorderSwitch : Element
{
	public VoiceRecorderSwitch(Aircraft aircraft) : base("VoiceRecorder")
	{
		new IndicatorLamp("Voice recorder status", EntityResolver.ToEntityId(GlobalEntityEnum.I_OH_VOICE_RECORDER_STATUS), ElementCategory._gjoBHtCn6AJ2kTUe4K57zCbzwLx, new IndicatorLamp.IndicatorStateGetter(this.GetStatus));
		new MultiStateSwitch("Voice recorder test", EntityResolver.ToEntityId(GlobalEntityEnum.S_OH_VOICE_RECORDER_TEST), ElementCategory._gjoBHtCn6AJ2kTUe4K57zCbzwLx, new MultiStateSwitch.StateChangedHandler(this.ApplyTestPosition), new string[]
		{
			"Off",
			"Pushed"
		});
	}

	private bool isRecording;

	private DateTime testStartTime = DateTime.MinValue;
}
