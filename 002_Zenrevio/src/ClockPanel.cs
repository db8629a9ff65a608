/*
 * Models one clock panel of the simulated aircraft, on the captain's or the first officer's side.
 * The constructor creates the panel's seven-segment readouts, push switches, a three-way alternate
 * control, an encoder and lit labels, and wires each one to a callback on this panel. Nearly every
 * property and method takes a delegate by index from Module1.Invoke, casts it to the delegate type
 * declared beside it and calls it with this panel as the first argument, so most of the behaviour
 * lives in those targets. The fields hold the state they share: the timer mode, three stopwatches,
 * the set phase, the two display modes and the offsets.
 */
using System;
using System.Diagnostics;
using AlteLin;

class ClockPanel : Element {
	/// <summary>
	/// Starts as None, the enum's zero value, so IsChronoMode and IsElapsedMode both read false and
	/// the ET and CHR labels stay unlit until something assigns a mode.
	/// </summary>
	TimerMode mode;
	/// <summary>
	/// Each reader property of this shape casts the indexed entry to the delegate type declared
	/// just above it and invokes it with this panel. An entry of another type throws
	/// InvalidCastException at the cast, before anything is read.
	/// </summary>
	delegate bool ChronoButtonReader(ClockPanel panel);
	bool IsChronoButtonPressed {
		get {
			return ((ChronoButtonReader)Module1.Invoke.Invoke(285)).Invoke(this);
		}
	}
	delegate bool ElapsedButtonReader(ClockPanel panel);
	bool IsElapsedButtonPressed {
		get {
			return ((ElapsedButtonReader)Module1.Invoke.Invoke(286)).Invoke(this);
		}
	}
	delegate bool ResetButtonReader(ClockPanel panel);
	bool IsResetButtonPressed {
		get {
			return ((ResetButtonReader)Module1.Invoke.Invoke(287)).Invoke(this);
		}
	}
	delegate bool DateTimeButtonReader(ClockPanel panel);
	bool IsDateTimeButtonPressed {
		get {
			return ((DateTimeButtonReader)Module1.Invoke.Invoke(288)).Invoke(this);
		}
	}
	/// <summary>
	/// Mirrors chronoStopwatch, which is created stopped, so this reads false until some handler
	/// calls Start on it.
	/// </summary>
	bool IsChronoRunning {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			return chronoStopwatch.IsRunning;
		}
	}
	int encoderSteps;
	/// <summary>
	/// IsSetting is true for any nonzero value, so it cannot tell one nonzero phase from another.
	/// </summary>
	int setPhase;
	bool IsSetting {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			return setPhase != 0;
		}
	}
	/// <summary>
	/// Set once in the constructor, where it picks the FCUCAP_ or the FCUFO_ entity for every
	/// control created there.
	/// </summary>
	bool isCaptain;
	/// <summary>
	/// The upper and lower displays each keep a mode of their own, so the two rows can show
	/// different readouts.
	/// </summary>
	ObdeTro.ChronoDisplayMode upperDisplayMode;
	ObdeTro.ChronoDisplayMode lowerDisplayMode;
	int timeOffset;
	int dateOffset;
	int yearOffset;
	delegate bool EncoderRotatedReader(ClockPanel panel);
	bool IsEncoderRotated {
		get {
			return ((EncoderRotatedReader)Module1.Invoke.Invoke(289)).Invoke(this);
		}
	}
	bool IsChronoMode {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			return mode == TimerMode.Chrono;
		}
	}
	bool IsElapsedMode {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			return mode == TimerMode.Elapsed;
		}
	}
	bool IsElapsedRunning {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		get {
			return elapsedStopwatch.IsRunning;
		}
	}
	delegate bool ChronoPressReader(ClockPanel panel);
	bool IsChronoPressed {
		get {
			return ((ChronoPressReader)Module1.Invoke.Invoke(290)).Invoke(this);
		}
	}
	delegate bool AlternateButtonReader(ClockPanel panel);
	bool IsAlternateSelected {
		get {
			return ((AlternateButtonReader)Module1.Invoke.Invoke(291)).Invoke(this);
		}
	}
	delegate bool PlusButtonReader(ClockPanel panel);
	bool IsPlusButtonPressed {
		get {
			return ((PlusButtonReader)Module1.Invoke.Invoke(292)).Invoke(this);
		}
	}
	delegate bool MinusButtonReader(ClockPanel panel);
	bool IsMinusButtonPressed {
		get {
			return ((MinusButtonReader)Module1.Invoke.Invoke(293)).Invoke(this);
		}
	}
	delegate bool SetButtonReader(ClockPanel panel);
	bool IsSetButtonPressed {
		get {
			return ((SetButtonReader)Module1.Invoke.Invoke(294)).Invoke(this);
		}
	}
	delegate bool EncoderTurnedReader(ClockPanel panel);
	bool IsEncoderTurned {
		get {
			return ((EncoderTurnedReader)Module1.Invoke.Invoke(295)).Invoke(this);
		}
	}
	/// <summary>
	/// Captured once at construction from the local clock (DateTime.Now, not UtcNow), so later
	/// changes to the system time do not move it.
	/// </summary>
	DateTime dateTimeBase = DateTime.Now;
	/// <summary>
	/// The chrono and elapsed stopwatches start stopped. panelStopwatch is started at the end of
	/// the constructor, so it measures time since the panel was built.
	/// </summary>
	Stopwatch chronoStopwatch = new Stopwatch();
	Stopwatch elapsedStopwatch = new Stopwatch();
	Stopwatch panelStopwatch = new Stopwatch();
	delegate DateTime CurrentTimeReader(ClockPanel panel);
	/// <summary>
	/// Read through a delegate on every access, unlike dateTimeBase, which is fixed at
	/// construction.
	/// </summary>
	DateTime CurrentTime {
		get {
			return ((CurrentTimeReader)Module1.Invoke.Invoke(296)).Invoke(this);
		}
	}
	delegate int TickCountReader(ClockPanel panel);
	int TickCount {
		get {
			return ((TickCountReader)Module1.Invoke.Invoke(297)).Invoke(this);
		}
	}
	delegate GpsReceiver DisplayModeReader(ClockPanel panel);
	GpsReceiver Gps {
		get {
			return ((DisplayModeReader)Module1.Invoke.Invoke(298)).Invoke(this);
		}
	}
	delegate bool LampLitReader(ClockPanel panel);
	bool IsLampLit {
		get {
			return ((LampLitReader)Module1.Invoke.Invoke(299)).Invoke(this);
		}
	}
	/// <summary>
	/// Built with 2 and a predicate that asks whether the active mode's TimerSource is enabled.
	/// Aircraft.Instance is resolved each time the predicate runs, not when this field is
	/// initialised.
	/// </summary>
	readonly Debouncer timerSourceDebouncer = new Debouncer(2, delegate {
					return Aircraft.Instance.ActiveMode.TimerSource.IsEnabled();
});
	/// <summary>
	/// Creates every display, switch, encoder and label element for this panel. None of them is
	/// stored in a field, so each one is tied back only through the callback passed to it.
	/// </summary>
	public ClockPanel(bool isCaptain, string name) : base(name) {
		this.isCaptain = isCaptain;
		// Each of the six NumericalField getters returns a value and reports a digit count through
		// out. Four cover the seven-segment quadrants and two cover the display modes.
		new NumericalField(name + " 7seg upper left", ElementCategory.Clock, new NumericalField.BaseFactorGetter(ReadUpperLeft));
		new NumericalField(name + " 7seg upper right", ElementCategory.Clock, new NumericalField.BaseFactorGetter(ReadUpperRight));
		new NumericalField(name + " 7seg lower left", ElementCategory.Clock, new NumericalField.BaseFactorGetter(ReadLowerLeft));
		new NumericalField(name + " 7seg lower right", ElementCategory.Clock, new NumericalField.BaseFactorGetter(ReadLowerRight));
		new NumericalField(name + " upper display mode", ElementCategory.Clock, new NumericalField.BaseFactorGetter(ReadUpperMode));
		new NumericalField(name + " lower display mode", ElementCategory.Clock, new NumericalField.BaseFactorGetter(ReadLowerMode));
		// For example, with isCaptain true and name "Capt", this switch is named "Capt CHR" and
		// bound to FCUCAP_7SEG_CHRONO. With isCaptain false it is bound to FCUFO_7SEG_CHRONO.
		new MultiStateSwitch(name + " CHR", EntityResolver.ToEntityId(isCaptain? ObdeTro.GlobalEntityEnum.FCUCAP_7SEG_CHRONO: ObdeTro.GlobalEntityEnum.FCUFO_7SEG_CHRONO), ElementCategory.Clock, new MultiStateSwitch.StateChangedHandler(OnChronoButton), new string[] {
			"Normal",
			"Pushed"
		});
		// Unlike the other elements, this name ignores the name argument and comes out as "Clock
		// Captain" or "Clock F/O". Two panels built for the same side would therefore give this
		// switch the same name.
		new MultiStateSwitch("Clock " + (isCaptain? "Captain" : "F/O"), EntityResolver.ToEntityId(isCaptain? ObdeTro.GlobalEntityEnum.FCUCAP_7SEG_CLOCK: ObdeTro.GlobalEntityEnum.FCUFO_7SEG_CLOCK), ElementCategory.Clock, new MultiStateSwitch.StateChangedHandler(OnClockButton), new string[] {
			"Normal",
			"Pushed"
		});
		// The only switch with three states, Run, Hold and Reset, and all three go to
		// OnAlternateControl.
		new MultiStateSwitch(name + " alternate control", EntityResolver.ToEntityId(isCaptain? ObdeTro.GlobalEntityEnum.FCUCAP_7SEG_ALTERNATE_CONTROL: ObdeTro.GlobalEntityEnum.FCUFO_7SEG_ALTERNATE_CONTROL), ElementCategory.Clock, new MultiStateSwitch.StateChangedHandler(OnAlternateControl), new string[] {
			"Run",
			"Hold",
			"Reset"
		});
		new MultiStateSwitch(name + " ET", EntityResolver.ToEntityId(isCaptain? ObdeTro.GlobalEntityEnum.FCUCAP_7SEG_ET: ObdeTro.GlobalEntityEnum.FCUFO_7SEG_ET), ElementCategory.Clock, new MultiStateSwitch.StateChangedHandler(OnElapsedButton), new string[] {
			"Normal",
			"Pushed"
		});
		new MultiStateSwitch(name + " RESET", EntityResolver.ToEntityId(isCaptain? ObdeTro.GlobalEntityEnum.FCUCAP_7SEG_RESET: ObdeTro.GlobalEntityEnum.FCUFO_7SEG_RESET), ElementCategory.Clock, new MultiStateSwitch.StateChangedHandler(OnResetButton), new string[] {
			"Normal",
			"Pushed"
		});
		new MultiStateSwitch(name + " Date/Time", EntityResolver.ToEntityId(isCaptain? ObdeTro.GlobalEntityEnum.FCUCAP_7SEG_DATETIME: ObdeTro.GlobalEntityEnum.FCUFO_7SEG_DATETIME), ElementCategory.Clock, new MultiStateSwitch.StateChangedHandler(OnDateTimeButton), new string[] {
			"Normal",
			"Pushed"
		});
		new MultiStateSwitch(name + " +", EntityResolver.ToEntityId(isCaptain? ObdeTro.GlobalEntityEnum.FCUCAP_7SEG_PLUS: ObdeTro.GlobalEntityEnum.FCUFO_7SEG_PLUS), ElementCategory.Clock, new MultiStateSwitch.StateChangedHandler(OnPlusButton), new string[] {
			"Normal",
			"Pushed"
		});
		new MultiStateSwitch(name + " -", EntityResolver.ToEntityId(isCaptain? ObdeTro.GlobalEntityEnum.FCUCAP_7SEG_MINUS: ObdeTro.GlobalEntityEnum.FCUFO_7SEG_MINUS), ElementCategory.Clock, new MultiStateSwitch.StateChangedHandler(OnMinusButton), new string[] {
			"Normal",
			"Pushed"
		});
		// Encoder movement arrives as a signed delta in OnEncoder rather than as a switch state.
		new EncoderElement(name + " encoder", EntityResolver.ToEntityId(isCaptain? ObdeTro.GlobalEntityEnum.FCUCAP_7SEG_ENCODER: ObdeTro.GlobalEntityEnum.FCUFO_7SEG_ENCODER), ElementCategory.Clock, new EncoderElement.DeltaHandler(OnEncoder));
		new MultiStateSwitch(name + " SET", EntityResolver.ToEntityId(isCaptain? ObdeTro.GlobalEntityEnum.FCUCAP_7SEG_SET: ObdeTro.GlobalEntityEnum.FCUFO_7SEG_SET), ElementCategory.Clock, new MultiStateSwitch.StateChangedHandler(OnSetButton), new string[] {
			"Normal",
			"Pushed"
		});
		// Each GateElement gets a query method from the end of this class, and that method decides
		// whether the label is lit.
		new GateElement(name + "  label ET", ElementCategory.Clock, EntityResolver.ToEntityId(isCaptain? ObdeTro.GlobalEntityEnum.FCUCAP_7SEG_LABEL_ET: ObdeTro.GlobalEntityEnum.FCUFO_7SEG_LABEL_ET), new GateElement.GateStateQuery(IsEtLabelLit));
		new GateElement(name + "  label CHR", ElementCategory.Clock, EntityResolver.ToEntityId(isCaptain? ObdeTro.GlobalEntityEnum.FCUCAP_7SEG_LABEL_CHR: ObdeTro.GlobalEntityEnum.FCUFO_7SEG_LABEL_CHR), new GateElement.GateStateQuery(IsChrLabelLit));
		new GateElement(name + "  label HLD", ElementCategory.Clock, EntityResolver.ToEntityId(isCaptain? ObdeTro.GlobalEntityEnum.FCUCAP_7SEG_LABEL_HLD: ObdeTro.GlobalEntityEnum.FCUFO_7SEG_LABEL_HLD), new GateElement.GateStateQuery(IsHldLabelLit));
		new GateElement(name + "  label RUN", ElementCategory.Clock, EntityResolver.ToEntityId(isCaptain? ObdeTro.GlobalEntityEnum.FCUCAP_7SEG_LABEL_RUN: ObdeTro.GlobalEntityEnum.FCUFO_7SEG_LABEL_RUN), new GateElement.GateStateQuery(IsRunLabelLit));
		new GateElement(name + "  label TIME", ElementCategory.Clock, EntityResolver.ToEntityId(isCaptain? ObdeTro.GlobalEntityEnum.FCUCAP_7SEG_LABEL_TIME: ObdeTro.GlobalEntityEnum.FCUFO_7SEG_LABEL_TIME), new GateElement.GateStateQuery(IsTimeLabelLit));
		new GateElement(name + "  label UTC", ElementCategory.Clock, EntityResolver.ToEntityId(isCaptain? ObdeTro.GlobalEntityEnum.FCUCAP_7SEG_LABEL_UTC: ObdeTro.GlobalEntityEnum.FCUFO_7SEG_LABEL_UTC), new GateElement.GateStateQuery(IsUtcLabelLit));
		new GateElement(name + "  label YEAR", ElementCategory.Clock, EntityResolver.ToEntityId(isCaptain? ObdeTro.GlobalEntityEnum.FCUCAP_7SEG_LABEL_YEAR: ObdeTro.GlobalEntityEnum.FCUFO_7SEG_LABEL_YEAR), new GateElement.GateStateQuery(IsYearLabelLit));
		new GateElement(name + "  label DAY MONTH", ElementCategory.Clock, EntityResolver.ToEntityId(isCaptain? ObdeTro.GlobalEntityEnum.FCUCAP_7SEG_LABEL_DAY_MONTH: ObdeTro.GlobalEntityEnum.FCUFO_7SEG_LABEL_DAY_MONTH), new GateElement.GateStateQuery(IsDayMonthLabelLit));
		// Started last, after every element exists, so its reading counts from the end of setup.
		panelStopwatch.Start();
	}
	delegate void RefreshAction(ClockPanel panel);
	void Refresh() {
		((RefreshAction)Module1.Invoke.Invoke(300)).Invoke(this);
	}
	delegate void UpdateAction(ClockPanel panel);
	/// <summary>
	/// Overrides Element's close hook. The work is done by the delegate it fetches, which is called
	/// with this panel.
	/// </summary>
	public override void OnClose() {
		((UpdateAction)Module1.Invoke.Invoke(301)).Invoke(this);
	}
	delegate void ApplyDisplayModeAction(ClockPanel panel, int delta);
	/// <summary>
	/// Called from OnEncoder with the raw encoder delta, neither scaled nor accumulated here.
	/// </summary>
	void ApplyDisplayMode(int delta) {
		((ApplyDisplayModeAction)Module1.Invoke.Invoke(302)).Invoke(this, delta);
	}
	delegate string ChronoTextGetter(ClockPanel panel, bool forDisplay = false);
	/// <summary>
	/// The wrapper always passes forDisplay explicitly, so the default on the delegate type is
	/// never the one used. Callers that omit the argument get false from this method's own default.
	/// </summary>
	string GetChronoText(bool forDisplay = false) {
		return ((ChronoTextGetter)Module1.Invoke.Invoke(303)).Invoke(this, forDisplay);
	}
	delegate string ElapsedTextGetter(ClockPanel panel, bool forDisplay = false);
	/// <summary>
	/// Same pattern as GetChronoText: forDisplay defaults to false here and is passed on unchanged.
	/// </summary>
	string GetElapsedText(bool forDisplay = false) {
		return ((ElapsedTextGetter)Module1.Invoke.Invoke(304)).Invoke(this, forDisplay);
	}
	delegate string[] UpperLabelsGetter(ClockPanel panel);
	public string[] GetUpperLabels() {
		return ((UpperLabelsGetter)Module1.Invoke.Invoke(305)).Invoke(this);
	}
	delegate string[] LowerLabelsGetter(ClockPanel panel);
	public string[] GetLowerLabels() {
		return ((LowerLabelsGetter)Module1.Invoke.Invoke(306)).Invoke(this);
	}
	delegate bool[] LitSegmentsGetter(ClockPanel panel);
	public bool[] GetLitSegments() {
		return ((LitSegmentsGetter)Module1.Invoke.Invoke(307)).Invoke(this);
	}
	delegate double[] DisplayValuesGetter(ClockPanel panel);
	internal double[] GetDisplayValues() {
		return ((DisplayValuesGetter)Module1.Invoke.Invoke(308)).Invoke(this);
	}
	delegate double UpperLeftReader(ClockPanel panel, out int digits);
	/// <summary>
	/// Bound in the constructor as the upper-left readout's getter. The value comes back as the
	/// return value, and the digit count comes through the out parameter, which the target delegate
	/// must assign.
	/// </summary>
	double ReadUpperLeft(out int digits) {
		return ((UpperLeftReader)Module1.Invoke.Invoke(309)).Invoke(this, out digits);
	}
	delegate double UpperRightReader(ClockPanel panel, out int digits);
	double ReadUpperRight(out int digits) {
		return ((UpperRightReader)Module1.Invoke.Invoke(310)).Invoke(this, out digits);
	}
	delegate double LowerLeftReader(ClockPanel panel, out int digits);
	double ReadLowerLeft(out int digits) {
		return ((LowerLeftReader)Module1.Invoke.Invoke(311)).Invoke(this, out digits);
	}
	delegate double LowerRightReader(ClockPanel panel, out int digits);
	double ReadLowerRight(out int digits) {
		return ((LowerRightReader)Module1.Invoke.Invoke(312)).Invoke(this, out digits);
	}
	delegate double UpperModeReader(ClockPanel panel, out int digits);
	/// <summary>
	/// Feeds the "upper display mode" field. Like the quadrant readers, it returns a double and a
	/// digit count rather than the ChronoDisplayMode itself.
	/// </summary>
	double ReadUpperMode(out int digits) {
		return ((UpperModeReader)Module1.Invoke.Invoke(313)).Invoke(this, out digits);
	}
	delegate double LowerModeReader(ClockPanel panel, out int digits);
	double ReadLowerMode(out int digits) {
		return ((LowerModeReader)Module1.Invoke.Invoke(314)).Invoke(this, out digits);
	}
	delegate void ChronoButtonAction(ClockPanel panel, int state, int previous);
	/// <summary>
	/// Switch callbacks receive both the new state and the one before it, so a handler can tell a
	/// change from a repeat of the same state.
	/// </summary>
	void OnChronoButton(int state, int previous) {
		((ChronoButtonAction)Module1.Invoke.Invoke(315)).Invoke(this, state, previous);
	}
	delegate void ClockButtonAction(ClockPanel panel, int state, int previous);
	/// <summary>
	/// Receives the Clock switch, the one whose name is built without the name argument.
	/// </summary>
	void OnClockButton(int state, int previous) {
		((ClockButtonAction)Module1.Invoke.Invoke(316)).Invoke(this, state, previous);
	}
	delegate void AlternateButtonAction(ClockPanel panel, int state, int previous);
	/// <summary>
	/// Here the state ranges over the three Run, Hold and Reset entries, not the two of the push
	/// buttons.
	/// </summary>
	void OnAlternateControl(int state, int previous) {
		((AlternateButtonAction)Module1.Invoke.Invoke(317)).Invoke(this, state, previous);
	}
	delegate void ElapsedButtonAction(ClockPanel panel, int state, int previous);
	void OnElapsedButton(int state, int previous) {
		((ElapsedButtonAction)Module1.Invoke.Invoke(318)).Invoke(this, state, previous);
	}
	delegate void ResetButtonAction(ClockPanel panel, int state, int previous);
	void OnResetButton(int state, int previous) {
		((ResetButtonAction)Module1.Invoke.Invoke(319)).Invoke(this, state, previous);
	}
	delegate void DateTimeButtonAction(ClockPanel panel, int state, int previous);
	void OnDateTimeButton(int state, int previous) {
		((DateTimeButtonAction)Module1.Invoke.Invoke(320)).Invoke(this, state, previous);
	}
	delegate void PlusButtonAction(ClockPanel panel, int state, int previous);
	void OnPlusButton(int state, int previous) {
		((PlusButtonAction)Module1.Invoke.Invoke(321)).Invoke(this, state, previous);
	}
	delegate void MinusButtonAction(ClockPanel panel, int state, int previous);
	void OnMinusButton(int state, int previous) {
		((MinusButtonAction)Module1.Invoke.Invoke(322)).Invoke(this, state, previous);
	}
	int encoderAccumulator;
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void OnEncoder(int delta) {
		// Each delta is forwarded at once, so two turns of +1 make two ApplyDisplayMode(1) calls
		// rather than one call with +2.
		ApplyDisplayMode(delta);
	}
	delegate void SetButtonAction(ClockPanel panel, int state, int previous);
	void OnSetButton(int state, int previous) {
		((SetButtonAction)Module1.Invoke.Invoke(323)).Invoke(this, state, previous);
	}
	/// <summary>
	/// Only Chrono and Elapsed have matching properties. None makes both of those properties false.
	/// </summary>
	enum TimerMode {
		None,
		Chrono,
		Elapsed,
	}
	/// <summary>
	/// These label queries are thin reads of panel properties, each handed to a GateElement in the
	/// constructor. ET follows IsElapsedMode, CHR follows IsChronoMode and RUN follows
	/// IsElapsedRunning, while the others read delegate-backed properties.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	bool IsEtLabelLit() {
		return IsElapsedMode;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	bool IsChrLabelLit() {
		return IsChronoMode;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	bool IsHldLabelLit() {
		return IsChronoPressed;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	bool IsRunLabelLit() {
		// Depends only on the elapsed stopwatch, so a running chrono stopwatch leaves RUN unlit.
		return IsElapsedRunning;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	bool IsTimeLabelLit() {
		return IsEncoderRotated;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	bool IsUtcLabelLit() {
		// UTC follows IsAlternateSelected, which is fetched through its delegate on every query.
		return IsAlternateSelected;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	bool IsYearLabelLit() {
		return IsEncoderTurned;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	bool IsDayMonthLabelLit() {
		// DAY MONTH follows IsSetButtonPressed, which is read through its delegate each time the
		// gate asks.
		return IsSetButtonPressed;
	}
}
