/*
 * Serves flight readings, status checks and control setters through the IStatusSource and
 * IFlightDataSource interfaces, and holds a set of Offset fields that address simulator data by
 * numeric position. Almost every method does no work of its own. It passes an integer key to
 * Module1.Invoke.Invoke, casts the returned object to one of the private delegate types declared
 * at the end, and calls it with this instance and its own arguments, returning whatever the
 * delegate returns. A handful of members read or write an Offset's value member directly, read a
 * field, or return a fixed value. Each instance creates its own Offset objects, but all of them
 * are bound to the single static SharedProvider.
 */
using System;
using System.Threading.Tasks;
using FSUIPC;

namespace Annotations
{
	/// <summary>
	/// Implements both interfaces with one object, so a caller holding either interface reaches the
	/// same offsets and the same dispatched delegates.
	/// </summary>
	internal class RelayProxy : IStatusSource, IFlightDataSource
	{
		/// <summary>
		/// Of these boolean fields, only lightOn is assigned by a method body in this class
		/// (SetLightOn). The rest are read or written, if at all, only by the delegates that
		/// receive this instance.
		/// </summary>
		private bool primaryFlag;

		private bool secondaryFlag;

		private bool lightOn;

		private bool auxiliaryFlag;

		private bool extraFlag;

		/// <summary>
		/// Holds a value of the nested _KOGPK3YxDgAEGfmA7zWECGAe5Rj type, the same type that
		/// AddHandler and RemoveHandler accept. No method body here assigns it.
		/// </summary>
		private _zqcZtApvxe44GRPzCpkKs6jOEts._KOGPK3YxDgAEGfmA7zWECGAe5Rj eventArgs;

		private bool readyFlag;

		private ulong? pendingTicks;

		/// <summary>
		/// GetSimulationTicks returns this field as is. No method body in this class writes it, so
		/// it reads 0 until something reaching this instance sets it.
		/// </summary>
		private ulong simulationTicks;

		private bool syncFlag;

		private bool updateFlag;

		/// <summary>
		/// Looks up key 633, casts the result to SetEventArgsHandler and invokes it with this
		/// instance and the argument unchanged. If the object stored under the key is of a
		/// different delegate type, the cast throws InvalidCastException. If it is null, the call
		/// throws NullReferenceException. Every dispatching method below follows this same pattern
		/// with its own key.
		/// </summary>
		public void AddHandler(_zqcZtApvxe44GRPzCpkKs6jOEts._KOGPK3YxDgAEGfmA7zWECGAe5Rj bt)
		{
			((SetEventArgsHandler)Module1.Invoke.Invoke(633))(this, bt);
		}

		/// <summary>
		/// Counterpart of AddHandler that uses key 634 and RemoveEventArgsHandler. Both receive the
		/// same argument type, so whether add and remove balance depends only on the two delegates.
		/// </summary>
		public void RemoveHandler(_zqcZtApvxe44GRPzCpkKs6jOEts._KOGPK3YxDgAEGfmA7zWECGAe5Rj bt)
		{
			((RemoveEventArgsHandler)Module1.Invoke.Invoke(634))(this, bt);
		}

		/// <summary>
		/// The getter uses key 635 and SetActive uses key 636. These are separate delegates, so a
		/// value passed to SetActive shows up here only if the 635 delegate reads the state that
		/// the 636 delegate writes.
		/// </summary>
		public bool IsActive()
		{
			return ((GetBoolHandler)Module1.Invoke.Invoke(635))(this);
		}

		public void SetActive(bool value)
		{
			((SetActiveHandler)Module1.Invoke.Invoke(636))(this, value);
		}

		/// <summary>
		/// Returns the delegate's Task without awaiting it. An exception thrown inside the task
		/// appears only when the caller awaits or inspects it. An exception the delegate throws
		/// before it returns a task propagates at once.
		/// </summary>
		private Task RunAsync()
		{
			return ((GetTaskHandler)Module1.Invoke.Invoke(637))(this);
		}

		/// <summary>
		/// Private and read-only. Each read dispatches again through key 638, and nothing is cached
		/// between reads.
		/// </summary>
		private bool StatusFlag
		{
			get
			{
				return ((StatusFlagHandler)Module1.Invoke.Invoke(638))(this);
			}
		}

		public bool IsDoorOpen()
		{
			return ((IsDoorOpenHandler)Module1.Invoke.Invoke(639))(this);
		}

		public double GetSlope()
		{
			return ((GetSlopeHandler)Module1.Invoke.Invoke(640))(this);
		}

		/// <summary>
		/// Writes straight into the switchState offset's value member instead of dispatching. The
		/// byte type already limits the value to 0–255, so no range check is done here, and this
		/// method does not contact SharedProvider itself.
		/// </summary>
		public void SetSwitchState(byte value)
		{
			this.switchState._6zpqKvxAeyO9prjlXRvOfBpmt6V = value;
		}

		public uint GetFlightPhase()
		{
			return ((GetUIntHandler)Module1.Invoke.Invoke(641))(this);
		}

		public bool IsVisible()
		{
			return ((IsVisibleHandler)Module1.Invoke.Invoke(642))(this);
		}

		public bool IsEnabled()
		{
			return ((IsEnabledHandler)Module1.Invoke.Invoke(643))(this);
		}

		public bool CheckState()
		{
			return ((CheckStateHandler)Module1.Invoke.Invoke(644))(this);
		}

		/// <summary>
		/// Passes index through unchanged, and no bounds check happens here. Any range rule for the
		/// index lives in the delegate under key 645.
		/// </summary>
		public float GetEngineN1(int index)
		{
			return ((GetFloatAtHandler)Module1.Invoke.Invoke(645))(this, index);
		}

		public void SetElevatorTrim(double value)
		{
			((SetElevatorTrimHandler)Module1.Invoke.Invoke(646))(this, value);
		}

		public double GetBearingToWaypoint()
		{
			return ((GetBearingToWaypointHandler)Module1.Invoke.Invoke(647))(this);
		}

		public double GetDistanceToWaypoint()
		{
			return ((GetDistanceToWaypointHandler)Module1.Invoke.Invoke(648))(this);
		}

		public void SetRudderTrimValue(double value)
		{
			((SetRudderTrimValueHandler)Module1.Invoke.Invoke(649))(this, value);
		}

		public double GetGrossWeight()
		{
			return ((GetGrossWeightHandler)Module1.Invoke.Invoke(650))(this);
		}

		public double GetLatitude()
		{
			return ((GetLatitudeHandler)Module1.Invoke.Invoke(651))(this);
		}

		public double GetFuelCapacity()
		{
			return ((GetFuelCapacityHandler)Module1.Invoke.Invoke(652))(this);
		}

		public double GetCalibratedAirspeed()
		{
			return ((GetCalibratedAirspeedHandler)Module1.Invoke.Invoke(653))(this);
		}

		public double GetFuelFlow()
		{
			return ((GetFuelFlowHandler)Module1.Invoke.Invoke(654))(this);
		}

		public bool IsOverspeed()
		{
			return ((IsOverspeedHandler)Module1.Invoke.Invoke(655))(this);
		}

		public bool CheckLimit()
		{
			return ((CheckLimitHandler)Module1.Invoke.Invoke(656))(this);
		}

		public double GetFuelQuantity()
		{
			return ((GetFuelQuantityHandler)Module1.Invoke.Invoke(657))(this);
		}

		/// <summary>
		/// Returns the value currently held in the flapsIndex Offset object (address 3008) without
		/// dispatching. What it returns depends on when that object was last filled.
		/// </summary>
		public short GetFlapsIndex()
		{
			return this.flapsIndex._6zpqKvxAeyO9prjlXRvOfBpmt6V;
		}

		/// <summary>
		/// Takes a double and dispatches to key 658. Nothing in this class links it to any
		/// particular Offset field.
		/// </summary>
		public void SetValue(double value)
		{
			((SetValueHandler)Module1.Invoke.Invoke(658))(this, value);
		}

		/// <summary>
		/// Uses the generic GetDoubleHandler type, not a member-specific one. Key 659 must
		/// therefore hold a GetDoubleHandler, and a GetPitchHandler with the same signature would
		/// fail the cast.
		/// </summary>
		public double GetVerticalSpeed()
		{
			return ((GetDoubleHandler)Module1.Invoke.Invoke(659))(this);
		}

		public double GetPitch()
		{
			return ((GetPitchHandler)Module1.Invoke.Invoke(660))(this);
		}

		public double GetGroundSpeed()
		{
			return ((GetGroundSpeedHandler)Module1.Invoke.Invoke(661))(this);
		}

		/// <summary>
		/// Uses the generic SetDoubleHandler delegate under key 662, while SetHeadingTarget and
		/// SetSpeedTarget each have their own delegate type.
		/// </summary>
		public void SetAltitudeTarget(double value)
		{
			((SetDoubleHandler)Module1.Invoke.Invoke(662))(this, value);
		}

		public void SetHeadingTarget(double value)
		{
			((SetHeadingTargetHandler)Module1.Invoke.Invoke(663))(this, value);
		}

		public void SetSpeedTarget(double value)
		{
			((SetSpeedTargetHandler)Module1.Invoke.Invoke(664))(this, value);
		}

		public double GetMachTarget()
		{
			return ((GetMachTargetHandler)Module1.Invoke.Invoke(665))(this);
		}

		public double GetLongitude()
		{
			return ((GetLongitudeHandler)Module1.Invoke.Invoke(666))(this);
		}

		public double GetHeading()
		{
			return ((GetHeadingHandler)Module1.Invoke.Invoke(667))(this);
		}

		public double GetYawRate()
		{
			return ((GetYawRateHandler)Module1.Invoke.Invoke(668))(this);
		}

		public double GetAileronTrim()
		{
			return ((GetAileronTrimHandler)Module1.Invoke.Invoke(669))(this);
		}

		public double GetPitchTrim()
		{
			return ((GetPitchTrimHandler)Module1.Invoke.Invoke(670))(this);
		}

		public double GetRudderTrim()
		{
			return ((GetRudderTrimHandler)Module1.Invoke.Invoke(671))(this);
		}

		/// <summary>
		/// Dispatches through GetDoubleRateHandler (key 672). The delegate type's name differs from
		/// the method's, but only the type name matters for the cast.
		/// </summary>
		public double GetNavDistance()
		{
			return ((GetDoubleRateHandler)Module1.Invoke.Invoke(672))(this);
		}

		public int GetAutopilotMode()
		{
			return ((GetAutopilotModeHandler)Module1.Invoke.Invoke(673))(this);
		}

		public void SetThrottle(double value)
		{
			((SetThrottleHandler)Module1.Invoke.Invoke(674))(this, value);
		}

		public int GetTransponderCode()
		{
			return ((GetTransponderCodeHandler)Module1.Invoke.Invoke(675))(this);
		}

		public void SetMode(int mode)
		{
			((SetModeHandler)Module1.Invoke.Invoke(676))(this, mode);
		}

		public void SetSwitch(int index, bool on)
		{
			((SetSwitchHandler)Module1.Invoke.Invoke(677))(this, index, on);
		}

		/// <summary>
		/// Stores the 16-bit mask directly in the buttonMask offset (address 1264) without
		/// dispatching. Every bit of the ushort is kept as given, for example 0x0005 sets bits 0
		/// and 2.
		/// </summary>
		public void SetButtonMask(ushort mask)
		{
			this.buttonMask._6zpqKvxAeyO9prjlXRvOfBpmt6V = mask;
		}

		/// <summary>
		/// Both results come from the delegate under key 678: the int return value and the out
		/// flag. The out parameter is passed through, so state is whatever that delegate assigned
		/// before returning.
		/// </summary>
		public int ReadAvionicsState(out bool state)
		{
			return ((TryGetBoolHandler)Module1.Invoke.Invoke(678))(this, out state);
		}

		/// <summary>
		/// Returns the simulationTicks field as a plain field read, with no dispatch or offset
		/// involved.
		/// </summary>
		public ulong GetSimulationTicks()
		{
			return this.simulationTicks;
		}

		/// <summary>
		/// Forwards both booleans positionally, so swapping first and second at a call site changes
		/// what the key 679 delegate sees.
		/// </summary>
		public void SetFlags(bool first, bool second)
		{
			((SetFlagsHandler)Module1.Invoke.Invoke(679))(this, first, second);
		}

		/// <summary>
		/// Reads the short held by the waypointCount offset (address 21516) and widens it
		/// implicitly to int. For example, -1 stays -1 and 300 stays 300, with no scaling.
		/// </summary>
		public int GetWaypointCount()
		{
			return this.waypointCount._6zpqKvxAeyO9prjlXRvOfBpmt6V;
		}

		public void SetFlapsIndex(short value)
		{
			this.waypointCount._6zpqKvxAeyO9prjlXRvOfBpmt6V = value;
		}

		public double GetRadarAltitude()
		{
			return ((GetRadarAltitudeHandler)Module1.Invoke.Invoke(680))(this);
		}

		/// <summary>
		/// Hands back the array reference returned by the delegate for key 681. Whether the caller
		/// gets a fresh array or a shared one is decided there.
		/// </summary>
		public float[] GetEngineParameters()
		{
			return ((GetEngineParametersHandler)Module1.Invoke.Invoke(681))(this);
		}

		public float[] GetEngineValues()
		{
			return ((GetEngineValuesHandler)Module1.Invoke.Invoke(682))(this);
		}

		public float GetEngineThrust(int index)
		{
			return ((GetEngineThrustHandler)Module1.Invoke.Invoke(683))(this, index);
		}

		public float GetEngineOilPressure(int index)
		{
			return ((GetEngineOilPressureHandler)Module1.Invoke.Invoke(684))(this, index);
		}

		/// <summary>
		/// Dispatches to key 685. ApplyEngineValue routes through this method, so both entry points
		/// always reach the same delegate.
		/// </summary>
		public void SetEngineValue(int index, float value)
		{
			((SetEngineValueHandler)Module1.Invoke.Invoke(685))(this, index, value);
		}

		/// <summary>
		/// Plain field assignment with no dispatch. This is the only method body in the class that
		/// writes one of the boolean fields.
		/// </summary>
		public void SetLightOn(bool on)
		{
			this.lightOn = on;
		}

		public void SetEngineLimit(int index, float value)
		{
			((SetEngineLimitHandler)Module1.Invoke.Invoke(686))(this, index, value);
		}

		public bool IsRecording()
		{
			return ((IsRecordingHandler)Module1.Invoke.Invoke(687))(this);
		}

		public double GetOutsideTemperature()
		{
			return ((GetOutsideTemperatureHandler)Module1.Invoke.Invoke(688))(this);
		}

		public double GetBank()
		{
			return ((GetBankHandler)Module1.Invoke.Invoke(689))(this);
		}

		public double GetAirDensity()
		{
			return ((GetAirDensityHandler)Module1.Invoke.Invoke(690))(this);
		}

		public bool IsIndicatorOn(int index)
		{
			return ((IsIndicatorOnHandler)Module1.Invoke.Invoke(691))(this, index);
		}

		public double GetAirspeed()
		{
			return ((GetAirspeedHandler)Module1.Invoke.Invoke(692))(this);
		}

		public int GetLightState(int index)
		{
			return ((GetLightStateHandler)Module1.Invoke.Invoke(693))(this, index);
		}

		/// <summary>
		/// Passes an int index and a short value to key 694. The short parameter limits values to
		/// -32768..32767 before the delegate sees them.
		/// </summary>
		public void SetIndexedFlaps(int index, short value)
		{
			((SetIndexedFlapsHandler)Module1.Invoke.Invoke(694))(this, index, value);
		}

		public byte GetSwitchState(int index)
		{
			return ((GetSwitchStateHandler)Module1.Invoke.Invoke(695))(this, index);
		}

		public bool IsParkingBrakeSet()
		{
			return ((IsParkingBrakeSetHandler)Module1.Invoke.Invoke(696))(this);
		}

		public bool IsWarningActive(int index)
		{
			return ((IsWarningActiveHandler)Module1.Invoke.Invoke(697))(this, index);
		}

		public double GetEngineFuelFlow(int index)
		{
			return ((GetEngineFuelFlowHandler)Module1.Invoke.Invoke(698))(this, index);
		}

		public double GetEngineTemperature(int index)
		{
			return ((GetEngineTemperatureHandler)Module1.Invoke.Invoke(699))(this, index);
		}

		public bool IsFlagSet(int index)
		{
			return ((IsFlagSetHandler)Module1.Invoke.Invoke(700))(this, index);
		}

		public bool IsSwitchOn(int index)
		{
			return ((IsSwitchOnHandler)Module1.Invoke.Invoke(701))(this, index);
		}

		public float GetEngineValue(int index)
		{
			return ((GetEngineValueHandler)Module1.Invoke.Invoke(702))(this, index);
		}

		public double GetWindSpeed()
		{
			return ((GetWindSpeedHandler)Module1.Invoke.Invoke(703))(this);
		}

		public double GetWindDirection()
		{
			return ((GetWindDirectionHandler)Module1.Invoke.Invoke(704))(this);
		}

		public double GetNavFrequency(int index)
		{
			return ((GetNavFrequencyHandler)Module1.Invoke.Invoke(705))(this, index);
		}

		public double GetNavCourse(int index)
		{
			return ((GetNavCourseHandler)Module1.Invoke.Invoke(706))(this, index);
		}

		public double GetVerticalTarget()
		{
			return ((GetVerticalTargetHandler)Module1.Invoke.Invoke(707))(this);
		}

		/// <summary>
		/// Returns the string produced by the key 708 delegate for the given index. Nothing here
		/// checks for a null result.
		/// </summary>
		public string GetLabel(int index)
		{
			return ((GetLabelHandler)Module1.Invoke.Invoke(708))(this, index);
		}

		public bool IsAutopilotEngaged()
		{
			return ((IsAutopilotEngagedHandler)Module1.Invoke.Invoke(709))(this);
		}

		public double GetTrueAirspeed()
		{
			return ((GetTrueAirspeedHandler)Module1.Invoke.Invoke(710))(this);
		}

		public void SetAutopilotEnabled(bool enabled)
		{
			((SetAutopilotEnabledHandler)Module1.Invoke.Invoke(711))(this, enabled);
		}

		/// <summary>
		/// Reads the ushort held by the frameRate offset (address 3728) and widens it to double
		/// without scaling. For example, a stored 1500 is returned as 1500.0.
		/// </summary>
		public double GetFrameRate()
		{
			return this.frameRate._6zpqKvxAeyO9prjlXRvOfBpmt6V;
		}

		public double GetDeltaTime()
		{
			return ((GetDeltaTimeHandler)Module1.Invoke.Invoke(712))(this);
		}

		public double ScaleValue(double value)
		{
			// Passes value through and returns the key 713 delegate's result. No arithmetic
			// happens in this method.
			return ((ScaleValueHandler)Module1.Invoke.Invoke(713))(this, value);
		}

		public int GetIndexForValue(double value)
		{
			// The mapping from a double to an index is done entirely by the key 714 delegate. This
			// method adds no rounding or clamping.
			return ((GetIndexForValueHandler)Module1.Invoke.Invoke(714))(this, value);
		}

		public void SetTrim(float value)
		{
			((SetTrimHandler)Module1.Invoke.Invoke(715))(this, value);
		}

		public double GetCabinAltitude()
		{
			return ((GetCabinAltitudeHandler)Module1.Invoke.Invoke(716))(this);
		}

		public bool IsAirborne()
		{
			return ((IsAirborneHandler)Module1.Invoke.Invoke(717))(this);
		}

		/// <summary>
		/// Forwards to SetEngineValue, so it shares key 685. Changing SetEngineValue changes this
		/// method too.
		/// </summary>
		public void ApplyEngineValue(int index, float value)
		{
			this.SetEngineValue(index, value);
		}

		/// <summary>
		/// Forwards to GetEngineThrust and so reaches key 683. It returns exactly what that method
		/// returns for the same index.
		/// </summary>
		public float ReadEngineThrust(int index)
		{
			return this.GetEngineThrust(index);
		}

		/// <summary>
		/// Returns the constant 1 without dispatching, so the result never changes between calls or
		/// instances.
		/// </summary>
		public int GetVersion()
		{
			return 1;
		}

		public void SetLeftBrake(double value)
		{
		}

		public void SetRightBrake(double value)
		{
		}

		public void SetParkingBrake(bool set)
		{
		}

		public int GetSelectedRunway()
		{
			return ((GetSelectedRunwayHandler)Module1.Invoke.Invoke(718))(this);
		}

		public bool IsStalling()
		{
			return ((IsStallingHandler)Module1.Invoke.Invoke(719))(this);
		}

		public string GetName()
		{
			return ((GetStringHandler)Module1.Invoke.Invoke(720))(this);
		}

		public double GetThrottle()
		{
			return ((GetThrottleHandler)Module1.Invoke.Invoke(721))(this);
		}

		public double GetReferenceValue()
		{
			return ((GetReferenceValueHandler)Module1.Invoke.Invoke(722))(this);
		}

		/// <summary>
		/// Sends the four doubles to key 723 in declaration order (bt, bu, bv, bw). The delegate
		/// receives them by position, so reordering these parameters changes their meaning.
		/// </summary>
		public double Interpolate(double bt, double bu, double bv, double bw)
		{
			return ((ComputeHandler)Module1.Invoke.Invoke(723))(this, bt, bu, bv, bw);
		}

		/// <summary>
		/// Returns a fixed value without dispatching or reading any offset, and the same is true of
		/// GetVibration and GetSideslip below.
		/// </summary>
		public int GetAutothrottleMode()
		{
			return 3;
		}

		public float GetVibration()
		{
			return 1f;
		}

		public double GetSideslip()
		{
			return 0.07581498645406355;
		}

		/// <summary>
		/// Starts at DateTime.MinValue, which any real clock reading is later than. No method body
		/// in this class reads or writes it.
		/// </summary>
		private DateTime lastUpdate = DateTime.MinValue;

		/// <summary>
		/// Each Offset pairs a value type with a numeric address on SharedProvider. The two 4-byte
		/// fields here sit at 1392 and 1396, exactly one int apart.
		/// </summary>
		private Offset<int> offset1396 = new Offset<int>(SharedProvider, 1396);

		private Offset<uint> offset1392 = new Offset<uint>(SharedProvider, 1392);

		/// <summary>
		/// Each two-element array holds one offset per slot, at index 0 and 1. Indexing any of
		/// these arrays with a value outside 0–1 throws IndexOutOfRangeException.
		/// </summary>
		private Offset<short>[] offsets2200 = new Offset<short>[]
		{
			new Offset<short>(SharedProvider, 2200),
			new Offset<short>(SharedProvider, 2352)
		};

		private Offset<short>[] offsets2198 = new Offset<short>[]
		{
			new Offset<short>(SharedProvider, 2198),
			new Offset<short>(SharedProvider, 2350)
		};

		private Offset<short>[] offsets2188 = new Offset<short>[]
		{
			new Offset<short>(SharedProvider, 2188),
			new Offset<short>(SharedProvider, 2340)
		};

		private Offset<short>[] offsets3150 = new Offset<short>[]
		{
			new Offset<short>(SharedProvider, 3150),
			new Offset<short>(SharedProvider, 3166)
		};

		private Offset<ushort>[] offsets848 = new Offset<ushort>[]
		{
			new Offset<ushort>(SharedProvider, 848),
			new Offset<ushort>(SharedProvider, 850)
		};

		private Offset<byte>[] offsets3148 = new Offset<byte>[]
		{
			new Offset<byte>(SharedProvider, 3148),
			new Offset<byte>(SharedProvider, 3183)
		};

		/// <summary>
		/// The trailing true is an extra constructor argument. Only four offsets in this class pass
		/// it: this one, offset1980, offset1176 and offset1184.
		/// </summary>
		private Offset<byte> switchState = new Offset<byte>(SharedProvider, 1285, true);

		private Offset<int> offset12772 = new Offset<int>(SharedProvider, 12772);

		private Offset<uint> offset3036 = new Offset<uint>(SharedProvider, 3036);

		private Offset<uint>[] offsets3040 = new Offset<uint>[]
		{
			new Offset<uint>(SharedProvider, 3040),
			new Offset<uint>(SharedProvider, 3044)
		};

		private Offset<ushort> offset870 = new Offset<ushort>(SharedProvider, 870);

		private Offset<int> offset1400 = new Offset<int>(SharedProvider, 1400);

		private Offset<int> offset1404 = new Offset<int>(SharedProvider, 1404);

		private Offset<int> offset700 = new Offset<int>(SharedProvider, 700);

		private Offset<uint> offset692 = new Offset<uint>(SharedProvider, 692);

		private Offset<ushort> offset4550 = new Offset<ushort>(SharedProvider, 4550);

		private Offset<int> offset712 = new Offset<int>(SharedProvider, 712);

		private Offset<long> offset1376 = new Offset<long>(SharedProvider, 1376);

		private Offset<long> offset1384 = new Offset<long>(SharedProvider, 1384);

		private Offset<uint> offset1408 = new Offset<uint>(SharedProvider, 1408);

		private Offset<short> offset672 = new Offset<short>(SharedProvider, 672);

		private Offset<double> offset10440 = new Offset<double>(SharedProvider, 10440);

		/// <summary>
		/// Backs GetFrameRate, which reads its ushort value and returns it widened to double.
		/// </summary>
		private Offset<ushort> frameRate = new Offset<ushort>(SharedProvider, 3728);

		private Offset<double> offset13456 = new Offset<double>(SharedProvider, 13456);

		private Offset<double> offset12712 = new Offset<double>(SharedProvider, 12712);

		private Offset<double> offset12720 = new Offset<double>(SharedProvider, 12720);

		private Offset<double> offset11984 = new Offset<double>(SharedProvider, 11984);

		private Offset<ushort> offset21512 = new Offset<ushort>(SharedProvider, 21512);

		private Offset<ushort> offset21514 = new Offset<ushort>(SharedProvider, 21514);

		private Offset<ushort> offset21510 = new Offset<ushort>(SharedProvider, 21510);

		/// <summary>
		/// Backs GetWaypointCount, which reads this short and widens it to int.
		/// </summary>
		private Offset<short> waypointCount = new Offset<short>(SharedProvider, 21516);

		private Offset<double> offset12400 = new Offset<double>(SharedProvider, 12400);

		private Offset<int> offset696 = new Offset<int>(SharedProvider, 696);

		private Offset<int> offset2064 = new Offset<int>(SharedProvider, 2064);

		private Offset<ushort> offset816 = new Offset<ushort>(SharedProvider, 816);

		private Offset<double> offset13472 = new Offset<double>(SharedProvider, 13472);

		private Offset<ushort> offset3016 = new Offset<ushort>(SharedProvider, 3016);

		/// <summary>
		/// Written only by SetButtonMask in this class. No method here reads it back.
		/// </summary>
		private Offset<ushort> buttonMask = new Offset<ushort>(SharedProvider, 1264);

		private Offset<ulong> offset21520 = new Offset<ulong>(SharedProvider, 21520);

		private Offset<uint> offset21528 = new Offset<uint>(SharedProvider, 21528);

		private Offset<ushort> offset1308 = new Offset<ushort>(SharedProvider, 1308);

		private Offset<ushort>[] offsets2196 = new Offset<ushort>[]
		{
			new Offset<ushort>(SharedProvider, 2196),
			new Offset<ushort>(SharedProvider, 2348)
		};

		private Offset<uint> offset1980 = new Offset<uint>(SharedProvider, 1980, true);

		/// <summary>
		/// The only three-element offset array. Its addresses step by 4 (3052, 3056, 3060) to match
		/// the 4-byte int type, so valid indexes are 0–2.
		/// </summary>
		private Offset<int>[] offsets3052 = new Offset<int>[]
		{
			new Offset<int>(SharedProvider, 3052),
			new Offset<int>(SharedProvider, 3056),
			new Offset<int>(SharedProvider, 3060)
		};

		private Offset<double>[] offsets12688 = new Offset<double>[]
		{
			new Offset<double>(SharedProvider, 12688),
			new Offset<double>(SharedProvider, 12696)
		};

		private Offset<int> offset3020 = new Offset<int>(SharedProvider, 3020);

		private Offset<short> offset3724 = new Offset<short>(SharedProvider, 3724);

		private Offset<int> offset3024 = new Offset<int>(SharedProvider, 3024);

		private Offset<double> offset12504 = new Offset<double>(SharedProvider, 12504);

		private Offset<byte> offset13157 = new Offset<byte>(SharedProvider, 13157);

		private Offset<short> offset612 = new Offset<short>(SharedProvider, 612);

		private Offset<short> offset1500 = new Offset<short>(SharedProvider, 1500);

		/// <summary>
		/// Backs GetFlapsIndex, which returns its short value without dispatching.
		/// </summary>
		private Offset<short> flapsIndex = new Offset<short>(SharedProvider, 3008);

		private Offset<double> offset11936 = new Offset<double>(SharedProvider, 11936);

		private Offset<short> offset2994 = new Offset<short>(SharedProvider, 2994);

		private Offset<short> offset2998 = new Offset<short>(SharedProvider, 2998);

		private Offset<short> offset13098 = new Offset<short>(SharedProvider, 13098);

		private Offset<short> offset13096 = new Offset<short>(SharedProvider, 13096);

		private Offset<short> offset3002 = new Offset<short>(SharedProvider, 3002);

		private Offset<float>[] offsets10924 = new Offset<float>[]
		{
			new Offset<float>(SharedProvider, 10924),
			new Offset<float>(SharedProvider, 10932)
		};

		private Offset<float>[] offsets10928 = new Offset<float>[]
		{
			new Offset<float>(SharedProvider, 10928),
			new Offset<float>(SharedProvider, 10936)
		};

		/// <summary>
		/// The addresses are not in ascending order: index 0 is 2160 and index 1 is 2116. Slot
		/// number follows array position, not address. offsets2164, offsets2168 and offsets2162
		/// follow the same descending pattern.
		/// </summary>
		private Offset<ushort>[] offsets2160 = new Offset<ushort>[]
		{
			new Offset<ushort>(SharedProvider, 2160),
			new Offset<ushort>(SharedProvider, 2116)
		};

		private Offset<byte>[] offsets3149 = new Offset<byte>[]
		{
			new Offset<byte>(SharedProvider, 3149),
			new Offset<byte>(SharedProvider, 3184)
		};

		private Offset<ushort> offset3098 = new Offset<ushort>(SharedProvider, 3098);

		private Offset<int>[] offsets2164 = new Offset<int>[]
		{
			new Offset<int>(SharedProvider, 2164),
			new Offset<int>(SharedProvider, 2124)
		};

		private Offset<int>[] offsets2168 = new Offset<int>[]
		{
			new Offset<int>(SharedProvider, 2168),
			new Offset<int>(SharedProvider, 2128)
		};

		private Offset<short>[] offsets2162 = new Offset<short>[]
		{
			new Offset<short>(SharedProvider, 2162),
			new Offset<short>(SharedProvider, 2118)
		};

		private Offset<double> offset1168 = new Offset<double>(SharedProvider, 1168);

		/// <summary>
		/// One of the four offsets constructed with the trailing true argument. The double field at
		/// 1168 just above it is created without that argument.
		/// </summary>
		private Offset<double> offset1176 = new Offset<double>(SharedProvider, 1176, true);

		private Offset<byte> offset1184 = new Offset<byte>(SharedProvider, 1184, true);

		private Offset<short> offset4538 = new Offset<short>(SharedProvider, 4538);

		/// <summary>
		/// Empty body. All setup happens in the field initializers, which C# runs before this body,
		/// so every Offset already exists when the constructor finishes.
		/// </summary>
		public RelayProxy()
		{
		}

		/// <summary>
		/// Static, so it is initialised before the first instance exists. This is why the instance
		/// field initializers above can use it even though it is declared later. Reassigning it
		/// affects only instances created afterwards, because each existing Offset was given the
		/// reference that was current at its construction.
		/// </summary>
		internal static OffsetProxy SharedProvider = new OffsetProxy();

		/// <summary>
		/// Each delegate type takes the RelayProxy as its first parameter, so one dispatched
		/// function can serve any instance. Its remaining parameters and its return type must match
		/// the method that casts to it.
		/// </summary>
		private delegate double GetDoubleHandler(RelayProxy target);

		/// <summary>
		/// Has the same signature as GetDoubleHandler but is a distinct type. C# does not convert
		/// between delegate types with identical signatures, so each key must hold an instance of
		/// exactly the type its caller casts to.
		/// </summary>
		private delegate double GetPitchHandler(RelayProxy target);

		private delegate double GetGroundSpeedHandler(RelayProxy target);

		private delegate void SetDoubleHandler(RelayProxy target, double value);

		private delegate void SetHeadingTargetHandler(RelayProxy target, double value);

		private delegate void SetSpeedTargetHandler(RelayProxy target, double value);

		private delegate double GetMachTargetHandler(RelayProxy target);

		private delegate double GetLongitudeHandler(RelayProxy target);

		private delegate double GetHeadingHandler(RelayProxy target);

		private delegate double GetYawRateHandler(RelayProxy target);

		/// <summary>
		/// Used by AddHandler, while RemoveHandler uses RemoveEventArgsHandler at key 634. The two
		/// types share a signature but are not interchangeable in the casts.
		/// </summary>
		private delegate void SetEventArgsHandler(RelayProxy target, _zqcZtApvxe44GRPzCpkKs6jOEts._KOGPK3YxDgAEGfmA7zWECGAe5Rj args);

		private delegate byte GetSwitchStateHandler(RelayProxy target, int index);

		private delegate bool IsParkingBrakeSetHandler(RelayProxy target);

		private delegate bool IsWarningActiveHandler(RelayProxy target, int index);

		private delegate double GetEngineFuelFlowHandler(RelayProxy target, int index);

		private delegate double GetEngineTemperatureHandler(RelayProxy target, int index);

		private delegate bool IsFlagSetHandler(RelayProxy target, int index);

		private delegate bool IsSwitchOnHandler(RelayProxy target, int index);

		private delegate float GetEngineValueHandler(RelayProxy target, int index);

		private delegate double GetWindSpeedHandler(RelayProxy target);

		private delegate double GetWindDirectionHandler(RelayProxy target);

		private delegate double GetAileronTrimHandler(RelayProxy target);

		private delegate double GetPitchTrimHandler(RelayProxy target);

		private delegate double GetRudderTrimHandler(RelayProxy target);

		private delegate double GetDoubleRateHandler(RelayProxy target);

		private delegate int GetAutopilotModeHandler(RelayProxy target);

		private delegate void SetThrottleHandler(RelayProxy target, double value);

		private delegate int GetTransponderCodeHandler(RelayProxy target);

		private delegate void SetModeHandler(RelayProxy target, int mode);

		private delegate void SetSwitchHandler(RelayProxy target, int index, bool on);

		/// <summary>
		/// The out parameter lets the delegate return a status int and a bool in a single call,
		/// matching ReadAvionicsState's signature exactly.
		/// </summary>
		private delegate int TryGetBoolHandler(RelayProxy target, out bool state);

		private delegate void SetFlagsHandler(RelayProxy target, bool first, bool second);

		private delegate double GetRadarAltitudeHandler(RelayProxy target);

		private delegate float[] GetEngineParametersHandler(RelayProxy target);

		private delegate float[] GetEngineValuesHandler(RelayProxy target);

		private delegate float GetEngineThrustHandler(RelayProxy target, int index);

		private delegate float GetEngineOilPressureHandler(RelayProxy target, int index);

		private delegate void SetEngineValueHandler(RelayProxy target, int index, float value);

		private delegate void SetEngineLimitHandler(RelayProxy target, int index, float value);

		private delegate bool IsRecordingHandler(RelayProxy target);

		private delegate double GetOutsideTemperatureHandler(RelayProxy target);

		private delegate double GetBankHandler(RelayProxy target);

		private delegate double GetAirDensityHandler(RelayProxy target);

		private delegate bool IsIndicatorOnHandler(RelayProxy target, int index);

		private delegate double GetAirspeedHandler(RelayProxy target);

		private delegate int GetLightStateHandler(RelayProxy target, int index);

		private delegate void SetIndexedFlapsHandler(RelayProxy target, int index, short value);

		private delegate void RemoveEventArgsHandler(RelayProxy target, _zqcZtApvxe44GRPzCpkKs6jOEts._KOGPK3YxDgAEGfmA7zWECGAe5Rj args);

		private delegate double GetNavFrequencyHandler(RelayProxy target, int index);

		private delegate double GetNavCourseHandler(RelayProxy target, int index);

		private delegate double GetVerticalTargetHandler(RelayProxy target);

		private delegate string GetLabelHandler(RelayProxy target, int index);

		private delegate bool IsAutopilotEngagedHandler(RelayProxy target);

		private delegate double GetTrueAirspeedHandler(RelayProxy target);

		private delegate void SetAutopilotEnabledHandler(RelayProxy target, bool enabled);

		private delegate double GetDeltaTimeHandler(RelayProxy target);

		private delegate double ScaleValueHandler(RelayProxy target, double value);

		private delegate int GetIndexForValueHandler(RelayProxy target, double value);

		private delegate void SetTrimHandler(RelayProxy target, float value);

		private delegate double GetCabinAltitudeHandler(RelayProxy target);

		private delegate bool IsAirborneHandler(RelayProxy target);

		private delegate int GetSelectedRunwayHandler(RelayProxy target);

		private delegate bool IsStallingHandler(RelayProxy target);

		private delegate string GetStringHandler(RelayProxy target);

		private delegate double GetThrottleHandler(RelayProxy target);

		private delegate double GetReferenceValueHandler(RelayProxy target);

		/// <summary>
		/// Parameter order matters here because Interpolate forwards bt, bu, bv, bw positionally
		/// into this delegate.
		/// </summary>
		private delegate double ComputeHandler(RelayProxy target, double bt, double bu, double bv, double bw);

		private delegate bool GetBoolHandler(RelayProxy target);

		private delegate void SetActiveHandler(RelayProxy target, bool value);

		/// <summary>
		/// Returns a Task, so RunAsync's caller owns awaiting it. The delegate itself decides
		/// whether the work runs synchronously or not.
		/// </summary>
		private delegate Task GetTaskHandler(RelayProxy target);

		private delegate bool StatusFlagHandler(RelayProxy target);

		private delegate bool IsDoorOpenHandler(RelayProxy target);

		private delegate double GetSlopeHandler(RelayProxy target);

		private delegate uint GetUIntHandler(RelayProxy target);

		private delegate bool IsVisibleHandler(RelayProxy target);

		private delegate bool IsEnabledHandler(RelayProxy target);

		private delegate bool CheckStateHandler(RelayProxy target);

		/// <summary>
		/// Used by GetEngineN1. The name differs from that method's, but the signature matches
		/// GetEngineThrustHandler. Because the two types are distinct, keys 645 and 683 must each
		/// hold their own type.
		/// </summary>
		private delegate float GetFloatAtHandler(RelayProxy target, int index);

		private delegate void SetElevatorTrimHandler(RelayProxy target, double value);

		private delegate double GetBearingToWaypointHandler(RelayProxy target);

		private delegate double GetDistanceToWaypointHandler(RelayProxy target);

		private delegate void SetRudderTrimValueHandler(RelayProxy target, double value);

		private delegate double GetGrossWeightHandler(RelayProxy target);

		private delegate double GetLatitudeHandler(RelayProxy target);

		private delegate double GetFuelCapacityHandler(RelayProxy target);

		private delegate double GetCalibratedAirspeedHandler(RelayProxy target);

		private delegate double GetFuelFlowHandler(RelayProxy target);

		private delegate bool IsOverspeedHandler(RelayProxy target);

		private delegate bool CheckLimitHandler(RelayProxy target);

		private delegate double GetFuelQuantityHandler(RelayProxy target);

		/// <summary>
		/// Used only by SetValue with key 658. Like every setter delegate here, it returns nothing,
		/// so any failure can reach the caller only as an exception.
		/// </summary>
		private delegate void SetValueHandler(RelayProxy target, double value);
	}
}
