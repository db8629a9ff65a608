namespace FlightSimBridge {
	internal interface ITickListener {
		void OnTick(long p0);
	}
	internal struct UnitSuffixes {
		public const string SecondsSuffix = "s";
		public const string UnitSuffix = "u";
	}
	public interface IFlightIdentity {
		int GetIdentityNumber();
		Availability GetFlightState();
		string GetCallsign();
	}
	internal delegate void NotifyHandler(object sender, System.EventArgs e);
	internal enum LoadState : int {
		Initializing = 0,
		Error = 1,
		Valid = 2,
	}
	internal delegate void DataReceivedHandler(object sender, _DP6sEpKID8mvsGrat9D5ECVPBDb e);
	internal interface IImmutableSetLike<T0> : System.Collections.Generic.IEnumerable<T0>, System.Collections.Generic.IReadOnlyCollection<T0>, System.Collections.IEnumerable {
		IImmutableSetLike<T0> Clear();
		bool Contains(T0 p0);
		IImmutableSetLike<T0> Add(T0 p0);
		IImmutableSetLike<T0> Remove(T0 p0);
		bool TryGetMatch(T0 p0, out T0 p1);
		IImmutableSetLike<T0> UnionWith(System.Collections.Generic.IEnumerable<T0> p0);
		IImmutableSetLike<T0> IntersectWith(System.Collections.Generic.IEnumerable<T0> p0);
		IImmutableSetLike<T0> ExceptWith(System.Collections.Generic.IEnumerable<T0> p0);
		IImmutableSetLike<T0> SymmetricExceptWith(System.Collections.Generic.IEnumerable<T0> p0);
		bool IsSubsetOf(System.Collections.Generic.IEnumerable<T0> p0);
		bool IsSupersetOf(System.Collections.Generic.IEnumerable<T0> p0);
		bool IsProperSubsetOf(System.Collections.Generic.IEnumerable<T0> p0);
		bool IsProperSupersetOf(System.Collections.Generic.IEnumerable<T0> p0);
		bool Overlaps(System.Collections.Generic.IEnumerable<T0> p0);
		bool SetEquals(System.Collections.Generic.IEnumerable<T0> p0);
	}
	internal enum ProtocolVersion : int {
		version = 50,
	}
	internal interface ILogSink {
		void WriteEvent(System.Type p0, NodeContext p1, object p2, System.Exception p3);
		void WriteLoggingEvent(log4net.Core.LoggingEvent p0);
		bool IsEnabledFor(NodeContext p0);
	}
	[System.Flags]
	internal enum ChannelOptions2 : int {
		DEFAULT = 0,
		TAGGED = 1,
		UNBLOCK = 2,
	}
	internal interface ILogFilter : IActivatable {
		_FO3cosJh2NXsiOKAtIitjoTYK0A Decide(log4net.Core.LoggingEvent loggingEvent);
	}
	public enum RefreshMode : int {
		NEVER = 0,
		ONCE = 1,
		VISUAL_FRAME = 2,
		ON_SET = 3,
		SECOND = 4,
	}
	internal enum AlertLevel : int {
		Green = 1,
		Amber = 2,
		Red = 3,
		None = 4,
	}
	internal interface IComposableBuilder : IComposable {
		IComposable AppendText(string p0);
		IComposable AppendLine(string p0);
		IComposable AppendPath(string p0);
		IComposable AppendName(string p0);
		IComposable AppendValue(string p0);
		IComposable AppendTriple(string p0, string p1, string p2);
		IComposable AppendFormattedFour(string p0, string p1, string p2, string p3);
		IComposable AppendPair(string p0, string p1);
		ISimEventHandler Build(string p0);
		ISimEventHandler BuildWithSeparator(string p0, string p1);
		IComposable Wrap(string p0, string p1);
		IComposable WrapWithTail(string p0, string p1, string p2);
	}
	[System.Flags]
	internal enum WaypointFlags : int {
		NONE = 0,
		SPEED_REQUESTED = 4,
		THROTTLE_REQUESTED = 8,
		COMPUTE_VERTICAL_SPEED = 16,
		ALTITUDE_IS_AGL = 32,
		ON_GROUND = 1048576,
		REVERSE = 2097152,
		WRAP_TO_FIRST = 4194304,
	}
	internal enum OperationResult : int {
		COMPLETED = 0,
		FAILED = 1,
	}
	internal enum PacketType : int {
		PKTTYPE_INITREQUEST = 0,
		PKTTYPE_DELETENOTIFY = 1,
		PKTTYPE_FLIGHTPLANFILE = 2,
		PKTTYPE_AUTOTUNE = 3,
		PKTTYPE_MENUUPDATE = 4,
		PKTTYPE_SELECTAIRPORT = 5,
		PKTTYPE_SELECTRUNWAY = 6,
		PKTTYPE_RADIOMESSAGE = 7,
	}
	[System.CodeDom.Compiler.GeneratedCode("simple-json", "1.0.0")]
	internal interface IJsonConverter {
		bool TryConvertFrom(object p0, out object p1);
		object ConvertTo(object p0, System.Type p1);
	}
	internal enum LicenseEdition : int {
		ACADEMIC = 0,
		PROFESSIONAL = 1,
		PROFESSIONAL_PLUS = 2,
		UNKNOWN = 3,
	}
	public interface IStatusProbe {
		bool IsReady();
		void Refresh();
	}
	public interface ISettingsProvider {
		bool IsEnabled();
		object GetSettings();
		System.Xml.Linq.XElement LoadElement(string p0, System.Xml.Linq.XElement p1);
	}
	[System.Flags]
	internal enum MessageFlags : int {
		DEFAULT = 0,
		TAGGED = 1,
		UNBLOCK = 2,
	}
	public enum TimestampKind : int {
		Local = 0,
		Utc = 1,
		Unspecified = 2,
		RoundtripKind = 3,
	}
	public enum ViewDistance : int {
		Near = 0,
		Center = 1,
		Far = 2,
	}
	public interface IAircraftLabel {
		string LabelText {
			get;
		}
		bool IsVisible {
			get;
		}
		string LabelColor {
			get;
		}
	}
	internal enum UpdatePolicy : int {
		Always = 0,
		OnChanged = 1,
	}
	public interface IFlagProvider {
		bool IsFlagSet();
		bool IsFlagSetById(int p0);
		bool IsActive();
		bool IsArmed();
		bool IsLocked();
	}
	internal interface IQueue<T0> : System.Collections.Generic.IEnumerable<T0>, System.Collections.IEnumerable {
		void Enqueue(T0 p0);
		bool TryDequeue(out T0 p0);
		int IndexOfItem(object p0);
	}
	internal enum ModuleCode : int {
		U10_8A = 0,
		U8 = 1,
		U13 = 2,
	}
	public interface ISimulatorLink : System.IDisposable {
		ObdeTro.CloudReport GetCloudReport();
		double IASAcceleration();
		bool IsSwitchOn(int p0);
		bool IsBreakerTripped(int p0);
		double GetEngineN1(int p0);
		double GetEngineN2(int p0);
		double GetEngineEgt(int p0);
		bool IsEngineRunning(int p0);
		bool IsGearDown(int p0);
		string GetSwitchLabel(int p0);
		string GetStateLabel(int p0, bool p1);
		double GetFuelFlow(int p0);
		double GetGrossWeight();
		double GetTankValue(int p0);
		string GetAlarmText(int p0, bool p1);
		string GetUnitLabel(int p0);
		float GetSingleValue(int p0);
		byte GetByteStatus(int p0);
		byte GetByteValue(int p0);
		double getVisibility();
		bool IsFaultActive(int p0);
		double GetPressure(int p0);
		double GetTemperature(int p0);
		double GetVoltage(int p0);
		double GetCurrent(int p0);
		double GetFrequency(int p0);
		double GetRate(int p0);
		bool IsPowered();
		bool IsConnected();
		double radioAlt();
		void SetAutopilotMode(_AZcknYMmucQwIEW2Hp7n3mtfZTd p0, bool p1);
		void SetPosition(double p0, double p1, double p2);
		double GetAngle(int p0);
		void SetIndexedValue(int p0, int p1);
		void setEngineFailure(int side, bool failed);
		void setFlaps(int detent);
		void SetAnalogValue(int p0, double p1);
		void setFuelCutoff(int engine, bool open, bool enforce);
		void SetMasterSwitch(bool p0);
		bool setRadioFreq(BeldaLor.RadioIDEnum radio, string value, bool active);
		void setSpoiler(float amount, bool arm);
		void SetWord(int p0, ushort p1);
		void setThrottlePosition(int engine, double value);
		double GetLevel(int p0);
		SeatRecord GetAnnunciator(System.Nullable<int> p0);
		void SetAnnunciator(int p0, SeatRecord p1);
		void SendCommand(string p0);
		void SetMode(uint p0);
		void GetBounds(out double p0, out double p1);
		bool IsTrafficVisible(BeldaLor.TCASAircraft p0);
		GalveVio.Weather.Observation GetObservation(string p0);
		void RequestObservation(string p0, System.Action<string> p1);
		GalveVio.Weather.Observation GetObservationAt(double p0, double p1);
		void RequestObservationAt(double p0, double p1, System.Action<string> p2);
		GalveVio.Weather.Observation GetObservationAtAltitude(double p0, double p1, double p2);
		void RequestObservationAtAltitude(double p0, double p1, double p2, System.Action<string> p3);
		void ApplyObservation(GalveVio.Weather.Observation p0);
		void setElevator(double input);
		double TrimValue {
			get;
			set;
		}
		void SetRudder(double p0);
		void SetFlagProvider(IFlagProvider p0);
		GalveVio.AiTrafficObject[] GetAiTraffic();
		void Reposition(GalveVio.RepositionData p0, string p1 = null, System.Action<uint> p2 = null);
		void SetSequence(uint p0);
	}
	public enum NullHandling : int {
		Include = 0,
		Ignore = 1,
	}
	internal enum ClearanceFlags : int {
		IFR = 1,
		CHANGED_ALT = 2,
		CHANGED_HDG = 4,
		LEFTTURN = 8,
		ATCLEAREDALT = 16,
		ASSIGNALTONMISSED = 32,
		INFLIGHTIFRREQUEST = 64,
		FIRSTAPPROACHASSIGNMENT = 128,
		DECLAREDPUBLISHEDMISSED = 256,
		ARRIVALDESCENT = 512,
	}
	internal enum ParkingType2 : int {
		SIMCONNECT_PARKING_TYPE_NONE = 0,
		SIMCONNECT_PARKING_TYPE_RAMP_GA = 1,
		SIMCONNECT_PARKING_TYPE_RAMP_GA_SMALL = 2,
		SIMCONNECT_PARKING_TYPE_RAMP_GA_MEDIUM = 3,
		SIMCONNECT_PARKING_TYPE_RAMP_GA_LARGE = 4,
		SIMCONNECT_PARKING_TYPE_RAMP_CARGO = 5,
		SIMCONNECT_PARKING_TYPE_RAMP_MIL_CARGO = 6,
		SIMCONNECT_PARKING_TYPE_RAMP_MIL_COMBAT = 7,
		SIMCONNECT_PARKING_TYPE_GATE_SMALL = 8,
		SIMCONNECT_PARKING_TYPE_GATE_MEDIUM = 9,
		SIMCONNECT_PARKING_TYPE_GATE_HEAVY = 10,
		SIMCONNECT_PARKING_TYPE_DOCK_GA = 11,
		SIMCONNECT_PARKING_TYPE_FUEL = 12,
		SIMCONNECT_PARKING_TYPE_VEHICLE = 13,
	}
	[_8gOx17uyv6Oh6pAQtR9x9kHbo9h(typeof(_vYVkfNM7gyj75uv9opHKe1sBliE))]
	internal interface ILogFormatter {
		object FormatEvent(log4net.Core.LoggingEvent p0);
	}
}
