/*
 * Models the voice recorder status light and its test button. The constructor creates both, wiring
 * the light to GetStatusIndicatorState and the button to OnTestChanged. Those two methods and Tick
 * each run a handler fetched through Module1.Invoke.Invoke with this instance. The handler can
 * therefore read and update testActive and testStartTime.
 */
namespace FlightSimBridge;

using global::System;

using global::ObdeTro;

using global::System.Collections;

using global::System.Collections.Generic;

using global::System.Collections.Concurrent;

using global::System.Collections.Specialized;

using global::System.Dynamic;

using global::System.Linq.Expressions;

using global::System.Reflection;

using global::System.Runtime.CompilerServices;

using global::System.Threading;

using global::System.Threading.Tasks;

using global::System.Windows.Forms;

using global::System.Runtime.InteropServices;

using global::Microsoft.Win32.SafeHandles;

internal class VoiceRecorderPanel : BaseSystem
{
	bool testActive;
	/// <summary>
	/// Starts at DateTime.MinValue, and no code in this class assigns it directly.
	/// </summary>
	private DateTime testStartTime = DateTime.MinValue;
	public VoiceRecorderPanel(AircraftModel v) : base("VoiceRecorder")
	{
		// The status light is created with no bus argument and is not stored; only its state
		// getter ties it to this instance.
		new Indicator("Voice recorder status", EntityLookup.GetEntityId(GlobalEntityEnum.I_OH_VOICE_RECORDER_STATUS), Availability.Toggle, new Indicator.IndicatorStateGetter(GetStatusIndicatorState));
		// The button is not stored either. Position changes reach this class only through
		// OnTestChanged.
		new ButtonControl("Voice recorder test", EntityLookup.GetEntityId(GlobalEntityEnum.S_OH_VOICE_RECORDER_TEST), Availability.Toggle, new ButtonControl.ButtonAction(OnTestChanged), new string[]
		{
				"Off",
				"Pushed"
		});
	}
	public override void Tick()
	{
		try
		{
			((TickHandler)Module1.Invoke.Invoke(321))(this);
		}
		catch
		{
			throw;
		}
	}
	private CyvoTor.IndicatorState GetStatusIndicatorState()
	{
		try
		{
			return ((StateHandler)Module1.Invoke.Invoke(322))(this);
		}
		catch
		{
			throw;
		}
	}
	/// <summary>
	/// Forwards v and w unchanged, in that order, to ChangeHandler as oldValue and newValue.
	/// </summary>
	private void OnTestChanged(int v, int w)
	{
		try
		{
			((ChangeHandler)Module1.Invoke.Invoke(323))(this, v, w);
		}
		catch
		{
			throw;
		}
	}
	private delegate void TickHandler(VoiceRecorderPanel instance);
	private delegate CyvoTor.IndicatorState StateHandler(VoiceRecorderPanel instance);
	private delegate void ChangeHandler(VoiceRecorderPanel instance, int oldValue, int newValue);
}
