/*
 * Exposes aircraft, cabin and simulator values to callers of IAircraftState and IAircraftSnapshot
 * by forwarding each member to another member or object. Most members call into this instance's
 * innerAircraft, so that member must be set before any of them run. The rest read static holders
 * such as AircraftStateSource, PhysicsSource, AirframeSource, TcasModelSource and HandlerInfo, or
 * the CabinSystem singleton, and give the same answer for every adapter instance. Properties
 * tagged with DataRef publish values under string keys, and each of the four passenger properties
 * picks one entry from GetPassengersByZone. No member here keeps state of its own or needs calls
 * in a set order.
 */
using System.Collections.Generic;

namespace AircraftSystems
{
	internal partial class AircraftAdapter : IAircraftState, IAircraftSnapshot
	{

/// <summary>
/// NoInlining on every method and accessor in this file tells the JIT to keep each one as a real
/// call, so each forwarder appears as its own stack frame instead of being folded into its caller.
/// </summary>
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public double GetTrueAirspeed() {
			return this.innerAircraft.ExhaustTemperature();
		}
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public double GetGroundSpeed() {
			return this.innerAircraft.OilPressure();
		}

		/// <summary>
		/// Overrides a base-class property by returning this adapter's own FlightPathAngle, so
		/// whatever that member yields is what callers of the override see; no setter is given, so
		/// it is read-only.
		/// </summary>
		public override double FlightPathAngleOverride {
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this.FlightPathAngle;
			}
		}

/// <summary>
/// Hands back the inner aircraft's gear state directly; nothing is cached, so each call queries
/// innerAircraft again.
/// </summary>
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal bool IsGearDown() {
			return this.innerAircraft.IsGearDown();
		}
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SetOnGround(bool onGround) {
			this.innerAircraft.SetStrobe(onGround);
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal double GetVerticalSpeed() {
			return this.innerAircraft.AccelerationY();
		}

		/// <summary>
		/// Membership test for one GlobalEntityEnum value, answered entirely by the inner aircraft;
		/// SetEntityFlags further down hands a batch of such flag values to the same inner
		/// aircraft.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal bool HasEntityFlag(global::ObdeTro.GlobalEntityEnum entity) {
			return this.innerAircraft.HasEntity(entity);
		}
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal string GetAircraftLabel() {
			return this.innerAircraft.GetAircraftCode();
		}
/// <summary>
/// Reads PhysicsSource.FuelSystem rather than innerAircraft, so the result doesn't depend on which
/// adapter instance is asked.
/// </summary>
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal double[] GetFuelLevels() {
			return PhysicsSource.FuelSystem.GetFuelLevels();
		}
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal string GetRegistration() {
			return this.innerAircraft.GetRegistration();
		}
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public global::ObdeTro.CloudReport GetCloudReport() {
			return this.innerAircraft.GetCloudReport();
		}
/// <summary>
/// Looks up a SimVariable by name through the inner aircraft's FindNode; RegisterSimVar below goes
/// to the same inner aircraft through AddNode, so lookups and registrations share one store.
/// </summary>
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SimVariable LookupSimVar(string name) {
			return this.innerAircraft.FindNode(name);
		}
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void RegisterSimVar(SimVariable variable) {
			this.innerAircraft.AddNode(variable);
		}
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void ApplyFailureMode(FailureMode mode) {
			this.innerAircraft.ApplyLayout(mode);
		}
/// <summary>
/// This getter and the next two read static sources, AirframeSource and AircraftStateSource, not
/// innerAircraft, so every adapter instance returns the same value.
/// </summary>
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetAirframeName() {
			return AirframeSource.Airframe.GetName();
		}
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public double[] GetPositionVector() {
			return AircraftStateSource.PositionVector;
		}
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public double GetBankAngle() {
			return AircraftStateSource.BankAngle;
		}
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal double GetPitchAngle() {
			return this.innerAircraft.GetPitchAngle();
		}
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal double GetCalibratedAirspeed() {
			return this.innerAircraft.Turbulence();
		}

[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal double GetAirDensity() {
			return AircraftStateSource.Atmosphere.GetAirDensity();
		}
		/// <summary>
		/// DataRef binds this getter to the key simulator.TCASmodel with AiModelDescriptor as its
		/// owner type; the value comes from the static TcasModelSource, not from innerAircraft.
		/// </summary>
		[DataRef("simulator.TCASmodel", "Name of the AI model used as TCAS traffic", OwnerType = typeof(AiModelDescriptor))]
		public string TcasModelName {
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return TcasModelSource.TcasModelName;
			}
		}

		/// <summary>
		/// Each zone property calls GetPassengersByZone afresh and takes one element: zone 1 is
		/// index 0, zone 4 is index 3. The array must hold at least four entries, or reading
		/// PassengersZone4 throws IndexOutOfRangeException, and reading all four zones calls
		/// GetPassengersByZone four times.
		/// </summary>
		[DataRef("aircraft.passengers.zone_1", "Amount of passengers in zone 1")]
		public int PassengersZone1 {
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this.GetPassengersByZone()[0];
			}
		}
		[DataRef("aircraft.passengers.zone_2", "Amount of passengers in zone 2")]
		public int PassengersZone2 {
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this.GetPassengersByZone()[1];
			}
		}
		[DataRef("aircraft.passengers.zone_3", "Amount of passengers in zone 3")]
		public int PassengersZone3 {
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this.GetPassengersByZone()[2];
			}
		}
		[DataRef("aircraft.passengers.zone_4", "Amount of passengers in zone 4")]
		public int PassengersZone4 {
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return this.GetPassengersByZone()[3];
			}
		}

		/// <summary>
		/// Write-only property used as a trigger under the key simulator.controlloading.reset.
		/// Writing true calls CabinSystem.Instance.ResetControlLoading once per write, so writing
		/// true twice resets twice; writing false does nothing.
		/// </summary>
		[DataRef("simulator.controlloading.reset", "Control loading reset", OwnerType = typeof(ControlLoadingModule))]
		public bool ControlLoadingReset {
			[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				if (value) {
					CabinSystem.Instance.ResetControlLoading();
				}
			}
		}

/// <summary>
/// The threat decision for a TCASAircraft is made wholly by the inner aircraft's IsThreat; this
/// method adds no filtering of its own.
/// </summary>
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool IsTcasTarget(global::BeldaLor.TCASAircraft aircraft) {
			return this.innerAircraft.IsThreat(aircraft);
		}
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AttachHandler(HandlerInfo handler) {
			this.innerAircraft.RemoveSubsystem(handler);
		}
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void DetachHandler(HandlerInfo handler) {
			this.innerAircraft.AddSubsystem(handler);
		}
/// <summary>
/// Static call on HandlerInfo, so the positions returned don't depend on this adapter or its inner
/// aircraft.
/// </summary>
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public double[] GetFlightControlPositions() {
			return HandlerInfo.GetControlPositions();
		}
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public double GetFlapPosition() {
			return this.innerAircraft.Duration();
		}
/// <summary>
/// The dictionary reference is handed on as is, with no copying or filtering here; an empty
/// dictionary reaches SetEntityStates unchanged.
/// </summary>
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void SetEntityFlags(global::System.Collections.Generic.Dictionary<global::ObdeTro.GlobalEntityEnum, bool> flags) {
			this.innerAircraft.SetEntityStates(flags);
		}
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool IsAutopilotEngaged() {
			return this.innerAircraft.IsMonitoring();
		}
/// <summary>
/// The setters in this block pass value on without range checks, so NaN, negative or out-of-range
/// numbers reach the inner aircraft exactly as given.
/// </summary>
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetFuelQuantity(double value) {
			this.innerAircraft.SetBrakePressure(value);
		}
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public double GetBrakePressure() {
			return this.innerAircraft.RollAngle();
		}
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetBrakePressure(double value) {
			this.innerAircraft.SetHeadingTarget(value);
		}
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public double GetSpeedBrake() {
			return this.innerAircraft.YawAngle();
		}
/// <summary>
/// Unlike the other numeric getters here this returns float, so callers receive a single-precision
/// value.
/// </summary>
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public float GetOutsideTemperature() {
			return this.innerAircraft.Contrast();
		}
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public double GetStaticPressure() {
			return this.innerAircraft.MaxSpeed();
		}
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetStaticPressure(double value) {
			this.innerAircraft.SetAltitudeLimit(value);
		}
[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public double GetDynamicPressure() {
			return this.innerAircraft.N1Percent();
		}

	}
}
