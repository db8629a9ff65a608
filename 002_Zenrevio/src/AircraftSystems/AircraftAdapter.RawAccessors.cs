/*
 * Adapts an inner aircraft object to the IAircraftState and IAircraftSnapshot interfaces, exposing
 * raw reads and writes plus a set of control properties. Most members forward one-to-one to a
 * same-shaped method on innerAircraft, often under a different name, so each wrapper's behaviour
 * is exactly the inner call it names. The remaining operations fetch an entry from Module1.Invoke
 * by a fixed integer key, cast it to a delegate type matching their signature, and invoke it with
 * this as the first argument. The QTG reposition properties only store and return their backing
 * fields, so their values matter solely to code that reads them later.
 */
using System.Runtime.CompilerServices;

namespace AircraftSystems {
	internal partial class AircraftAdapter : IAircraftState, IAircraftSnapshot {
		/// <summary>
		/// Returns innerAircraft.TargetAltitude() as is; NoInlining keeps this accessor as its own
		/// call frame, like the other attributed members here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetSimulatedTime() {
			return innerAircraft.TargetAltitude();
		}

		/// <summary>
		/// The index goes to innerAircraft.GetSegmentIndex unchecked, so any range rule belongs to
		/// that method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetEngineStatus(int index) {
			return innerAircraft.GetSegmentIndex(index);
		}

		/// <summary>
		/// Fetches entry 561 from Module1.Invoke, casts it to CallSetIntShort and calls it with
		/// this, index and value; if the entry is not of that delegate type the cast throws
		/// InvalidCastException.
		/// </summary>
		public void SetEngineParameter(int index, short value) {
			try {
				((CallSetIntShort)Module1.Invoke.Invoke(561)).Invoke(this, index, value);
			} catch {
				// A bare throw rethrows the same exception object with its stack trace intact, so
				// callers see exactly what the delegate raised; every catch in this file behaves
				// this way.
				throw;
			}
		}

		/// <summary>
		/// Forwards to innerAircraft.SelectChannel(index); nothing else is reset here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResetEngineState(int index) {
			innerAircraft.SelectChannel(index);
		}

		/// <summary>
		/// Same lookup-and-invoke pattern with key 562 and a single int argument.
		/// </summary>
		public void SetChannelMode(int value) {
			try {
				((CallSetInt)Module1.Invoke.Invoke(562)).Invoke(this, value);
			} catch {
				throw;
			}
		}

		public void SetEngineFlag(int index, bool value) {
			try {
				((CallSetIntBool)Module1.Invoke.Invoke(563)).Invoke(this, index, value);
			} catch {
				throw;
			}
		}

		/// <summary>
		/// The short value passes unchanged to innerAircraft.SetOffset; GetGearPosition below reads
		/// innerAircraft.OffsetValue().
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetModeCode(short value) {
			innerAircraft.SetOffset(value);
		}

		/// <summary>
		/// The ushort is handed to innerAircraft.SetSquawk with no range check, so the full 0 to
		/// 65535 span is accepted here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetCounterValue(ushort value) {
			innerAircraft.SetSquawk(value);
		}

		/// <summary>
		/// Both flags go to delegate 564 in the order given; swapping arguments at a call site
		/// would not be caught by the type system.
		/// </summary>
		public void SetLightState(bool first, bool second) {
			try {
				((CallSetBoolBool)Module1.Invoke.Invoke(564)).Invoke(this, first, second);
			} catch {
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetSystemMode() {
			return innerAircraft.ActiveRunway();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetFailureCount() {
			return innerAircraft.FailureCount();
		}

		/// <summary>
		/// valid is assigned by innerAircraft.ReadStatus; this wrapper adds no default, so callers
		/// see whatever the inner method sets.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int ReadStatusCode(out bool valid) {
			return innerAircraft.ReadStatus(out valid);
		}

		/// <summary>
		/// Returns innerAircraft.SequenceNumber() as a ulong, without narrowing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ulong GetTickCount() {
			return innerAircraft.SequenceNumber();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public uint GetPacketCount() {
			return innerAircraft.Checksum();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPowerEnabled(bool enabled) {
			innerAircraft.SetTestMode(enabled);
		}

		/// <summary>
		/// The float from innerAircraft.GetMeasuredValue is returned as is, with no scaling.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public float GetThrottleReading(int index) {
			return innerAircraft.GetMeasuredValue(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetSensorValue(int index) {
			return innerAircraft.GetScaledValue(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsChannelActive(int index) {
			return innerAircraft.IsPanelLit(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsSwitchOn(int index) {
			return innerAircraft.IsSensorValid(index);
		}

		/// <summary>
		/// Reports innerAircraft.OilPressure().
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetFuelQuantity() {
			return innerAircraft.OilPressure();
		}

		public void SetAxisPosition(int index, float value) {
			try {
				((CallSetIntSingle)Module1.Invoke.Invoke(565)).Invoke(this, index, value);
			} catch {
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public short GetGearPosition() {
			return innerAircraft.OffsetValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetGearLock(bool enabled) {
			innerAircraft.SetHeaterOn(enabled);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetBrakeEngaged(bool enabled) {
			innerAircraft.SetProbeEnabled(enabled);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetFlapPosition2() {
			return innerAircraft.SegmentCount();
		}

		/// <summary>
		/// The four doubles go to delegate 566 in order, and its double result is returned
		/// unchanged.
		/// </summary>
		public double ComputeTrim(double first, double second, double third, double fourth) {
			try {
				return ((CallComputeFourDoubles)Module1.Invoke.Invoke(566)).Invoke(this, first, second, third, fourth);
			} catch {
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public float GetTemperature(int index) {
			return innerAircraft.GetThreshold(index);
		}

		/// <summary>
		/// Same argument shape as SetAxisPosition, but key 567 is cast to CallSetIntSingleRange, so
		/// each key must hold its own delegate type.
		/// </summary>
		public void SetPressure(int index, float value) {
			try {
				((CallSetIntSingleRange)Module1.Invoke.Invoke(567)).Invoke(this, index, value);
			} catch {
				throw;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public float GetControlInput(int index) {
			return innerAircraft.GetControlInput(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetActiveIndex() {
			return innerAircraft.GetActiveIndex();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsAutopilotEngaged2() {
			return innerAircraft.IsHealthy();
		}

		/// <summary>
		/// Internal, so only code in this assembly can switch the inner override flag.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetOverrideEnabled(bool enabled) {
			innerAircraft.SetOverrideEnabled(enabled);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetReplayEnabled(bool enabled) {
			innerAircraft.SetDisplayEnabled(enabled);
		}

		/// <summary>
		/// The two arrays are passed as references, not copied by this wrapper, so the delegate
		/// works on the caller's own arrays.
		/// </summary>
		private int RunScenarioStep(bool start, bool[] flags, double[] values, bool final) {
			try {
				return ((CallComputeFlagsArrays)Module1.Invoke.Invoke(568)).Invoke(this, start, flags, values, final);
			} catch {
				throw;
			}
		}

		/// <summary>
		/// Returns the array produced by delegate 569; key 571 in ComputeSeriesResult takes the
		/// same inputs through a different delegate type.
		/// </summary>
		public double[] ComputeSeriesValues(bool[] flags, double[] values, bool option) {
			try {
				return ((CallComputeDoubleArray)Module1.Invoke.Invoke(569)).Invoke(this, flags, values, option);
			} catch {
				throw;
			}
		}

		public bool[] FilterFlags(bool[] flags, bool option) {
			try {
				return ((CallFilterBools)Module1.Invoke.Invoke(570)).Invoke(this, flags, option);
			} catch {
				throw;
			}
		}

		public double[] ComputeSeriesResult(bool[] flags, double[] values, bool option) {
			try {
				return ((CallComputeDoubleArrayAlt)Module1.Invoke.Invoke(571)).Invoke(this, flags, values, option);
			} catch {
				throw;
			}
		}

		/// <summary>
		/// Formats text for one index of flags through delegate 572.
		/// </summary>
		private string BuildLabel(bool[] flags, int index) {
			try {
				return ((CallFormatStatus)Module1.Invoke.Invoke(572)).Invoke(this, flags, index);
			} catch {
				throw;
			}
		}

		public string[] ListLabels(bool[] flags, bool[] mask) {
			try {
				return ((CallListNames)Module1.Invoke.Invoke(573)).Invoke(this, flags, mask);
			} catch {
				throw;
			}
		}

		public string[] ListFilteredLabels(bool[] flags, bool[] mask, string[] labels) {
			try {
				return ((BuildNamesHandler)Module1.Invoke.Invoke(574)).Invoke(this, flags, mask, labels);
			} catch {
				throw;
			}
		}

		/// <summary>
		/// Private overload taking one flag array, values and an option; the internal overload
		/// below takes masks and limits and returns an array of strings.
		/// </summary>
		private string FormatSummary(bool[] flags, double[] values, bool option) {
			try {
				return ((CallFormatDoubleStatus)Module1.Invoke.Invoke(575)).Invoke(this, flags, values, option);
			} catch {
				throw;
			}
		}

		internal string[] FormatSummary(bool[] flags, bool[] mask, double[] values, double[] limits) {
			try {
				return ((BuildLabelsHandler)Module1.Invoke.Invoke(576)).Invoke(this, flags, mask, values, limits);
			} catch {
				throw;
			}
		}

		/// <summary>
		/// Write-only: there is no getter, so the effect of setting it lives entirely in delegate
		/// 577.
		/// </summary>
		[ControlProperty("control.quickstart.engine.1", "Quick start engine 1")]
		public bool QuickStartEngine1 {
			set {
				try {
					((CallSetBoolProperty)Module1.Invoke.Invoke(577)).Invoke(this, value);
				} catch {
					throw;
				}
			}
		}

		[ControlProperty("control.quickstart.engine.2", "Quick start engine 2")]
		public bool QuickStartEngine2 {
			set {
				try {
					((CallSetBoolPropertyTwo)Module1.Invoke.Invoke(578)).Invoke(this, value);
				} catch {
					throw;
				}
			}
		}

		[ControlProperty("control.quickstart.apu", "Quick start APU")]
		public bool QuickStartApu {
			set {
				try {
					((CallSetBoolPropertyThree)Module1.Invoke.Invoke(579)).Invoke(this, value);
				} catch {
					throw;
				}
			}
		}

		/// <summary>
		/// Overloads of Reposition use different keys, 580 with a mode and 581 without.
		/// </summary>
		public void Reposition(int mode) {
			try {
				((CallSetIntTrigger)Module1.Invoke.Invoke(580)).Invoke(this, mode);
			} catch {
				throw;
			}
		}

		public void Reposition() {
			try {
				((CallTrigger)Module1.Invoke.Invoke(581)).Invoke(this);
			} catch {
				throw;
			}
		}

		/// <summary>
		/// Internal read of a double by index through delegate 582.
		/// </summary>
		internal double GetStateValue(int index) {
			try {
				return ((CallGetDouble)Module1.Invoke.Invoke(582)).Invoke(this, index);
			} catch {
				throw;
			}
		}

		/// <summary>
		/// The getter casts TransportDelay.Mode to int and the setter passes the int to
		/// TransportDelay.SetMode, with no range check on this side.
		/// </summary>
		[ControlProperty("QTG.TransportDelay.Mode", "", OwnerType = typeof(SimulatorFeatures))]
		public int TransportDelayMode {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return (int)TransportDelay.Mode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				TransportDelay.SetMode(value);
			}
		}

		/// <summary>
		/// The getter reads GetControlInput(0), widening its float to double, while the setter goes
		/// through delegate 583, so a value read back may differ from the value set.
		/// </summary>
		[ControlProperty("QTG.ThrottleLever.1", "", OwnerType = typeof(SimulatorFeatures))]
		public double ThrottleLever1 {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return GetControlInput(0);
			}
			set {
				try {
					((CallSetDouble)Module1.Invoke.Invoke(583)).Invoke(this, value);
				} catch {
					throw;
				}
			}
		}

		/// <summary>
		/// Mirrors ThrottleLever1 with control input 1 and delegate 584.
		/// </summary>
		[ControlProperty("QTG.ThrottleLever.2", "", OwnerType = typeof(SimulatorFeatures))]
		public double ThrottleLever2 {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return GetControlInput(1);
			}
			set {
				try {
					((CallSetDoubleSecond)Module1.Invoke.Invoke(584)).Invoke(this, value);
				} catch {
					throw;
				}
			}
		}

		/// <summary>
		/// Marked IsReadOnly in its attribute and has only a getter, which returns
		/// innerAircraft.IsReady.
		/// </summary>
		[ControlProperty("simulator.ready", "Simulator is in ready state", IsReadOnly = true, OwnerType = typeof(SimulatorFeatures))]
		public bool SimulatorReady {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return innerAircraft.IsReady;
			}
		}

		/// <summary>
		/// Reads the shared SimulatorFeatures.Instance, so every adapter reports the same value.
		/// </summary>
		[ControlProperty("QTG.Enabled", "QTG Support status", IsReadOnly = true, OwnerType = typeof(SimulatorFeatures))]
		public bool QtgEnabled {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return SimulatorFeatures.Instance.QtgSupported;
			}
		}

		/// <summary>
		/// Returns GetPitchRate(), a member not defined in this part of the class.
		/// </summary>
		[ControlProperty("aircraft.pitchRate", "Aircraft pitch rate", IsReadOnly = true, OwnerType = typeof(SimulatorFeatures))]
		public double AircraftPitchRate {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return GetPitchRate();
			}
		}

		/// <summary>
		/// Returns GetVerticalSpeed().
		/// </summary>
		[ControlProperty("aircraft.yawRate", "Aircraft yaw Rate", IsReadOnly = true, OwnerType = typeof(SimulatorFeatures))]
		public double AircraftYawRate {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return GetVerticalSpeed();
			}
		}

		/// <summary>
		/// Returns GetCalibratedAirspeed().
		/// </summary>
		[ControlProperty("aircraft.rollRate", "Aircraft roll Rate", IsReadOnly = true, OwnerType = typeof(SimulatorFeatures))]
		public double AircraftRollRate {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return GetCalibratedAirspeed();
			}
		}

		/// <summary>
		/// The getter returns the autoThrottleEngaged field directly, while the setter goes through
		/// delegate 585; nothing in this part of the class writes that field.
		/// </summary>
		[ControlProperty("QTG.mcp.at", "Control A/T switch", OwnerType = typeof(SimulatorFeatures))]
		public bool AutoThrottleSwitch {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return autoThrottleEngaged;
			}
			set {
				try {
					((CallSetBoolFlag)Module1.Invoke.Invoke(585)).Invoke(this, value);
				} catch {
					throw;
				}
			}
		}

		/// <summary>
		/// The reposition properties from here down are plain field storage: setters accept any
		/// value, including null strings, with no validation or side effect.
		/// </summary>
		[ControlProperty("QTG.reposition.AirportICAO", "Airport ICAO code to be used as reference by the QTG reposition", OwnerType = typeof(SimulatorFeatures))]
		public string RepositionAirportIcao {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return repositionAirportIcao;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				repositionAirportIcao = value;
			}
		}

		[ControlProperty("QTG.reposition.RunwayID", "Runway ID to be used as reference by the QTG reposition", OwnerType = typeof(SimulatorFeatures))]
		public string RepositionRunwayId {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return repositionRunwayId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				repositionRunwayId = value;
			}
		}

		[ControlProperty("QTG.reposition.Altitude", "Altitude to be used by the QTG reposition", OwnerType = typeof(SimulatorFeatures))]
		public int RepositionAltitude {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return repositionAltitude;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				repositionAltitude = value;
			}
		}

		[ControlProperty("QTG.reposition.Heading", "Heading(Magnetic) to be used by the QTG reposition", OwnerType = typeof(SimulatorFeatures))]
		public int RepositionHeading {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return repositionHeading;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				repositionHeading = value;
			}
		}

		/// <summary>
		/// Backed by the field _osnYRU9BSPBJnp2cjsaI3bapeXab.
		/// </summary>
		[ControlProperty("QTG.reposition.Speed", "Speed to be used by the QTG reposition", OwnerType = typeof(SimulatorFeatures))]
		public int RepositionSpeed {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return _osnYRU9BSPBJnp2cjsaI3bapeXab;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				_osnYRU9BSPBJnp2cjsaI3bapeXab = value;
			}
		}

		[ControlProperty("QTG.reposition.VS", "Vertical speed to be used by the QTG reposition", OwnerType = typeof(SimulatorFeatures))]
		public int RepositionVerticalSpeed {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return repositionVerticalSpeed;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				repositionVerticalSpeed = value;
			}
		}

		[ControlProperty("QTG.reposition.Bank", "Bank to be used by the QTG reposition", OwnerType = typeof(SimulatorFeatures))]
		public int RepositionBank {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return repositionBank;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				repositionBank = value;
			}
		}

		[ControlProperty("QTG.reposition.Pitch", "Pitch to be used by the QTG reposition", OwnerType = typeof(SimulatorFeatures))]
		public int RepositionPitch {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return repositionPitch;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				repositionPitch = value;
			}
		}
	}
}
