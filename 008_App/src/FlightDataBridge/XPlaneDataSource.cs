/*
 * Serves X-Plane dataref values to callers through plain getters. Each field binds one XDataRef to
 * a dataref path, and many public Get methods return that field's Value, widening float refs to
 * double. The constructor writes true to the autopilot and flight-director override refs and then
 * attaches OnConnectionChanged to XPlaneConnect, which is also where IsConnected reads its state
 * on every call. The remaining members return fixed constants or accept arguments and ignore them,
 * so callers of the three implemented interfaces get the same answers however the simulator
 * changes.
 */
using System.Runtime.CompilerServices;
using ObdeTro;

namespace FlightDataBridge;

internal partial class XPlaneDataSource : IFloatRegister, IFlightControl, ISimControls
{
	private MainForm.NotifyCallback notifyCallback;

	/// <summary>
	/// Each ref's type argument sets how its Value is typed here: float refs are widened to double
	/// by their getters, and double refs are returned as they are.
	/// </summary>
	private XDataRef<float> indicatedAirspeed = new XDataRef<float>("sim/flightmodel/position/indicated_airspeed");

	private XDataRef<float> trueAirspeed = new XDataRef<float>("sim/flightmodel/position/true_airspeed");

	private XDataRef<float> groundSpeed = new XDataRef<float>("sim/flightmodel/position/groundspeed");

	private XDataRef<float> machNumber = new XDataRef<float>("sim/flightmodel/misc/machno");

	/// <summary>
	/// Elevation, latitude and longitude are the only scalar position refs typed double, so
	/// GetLatitude and GetLongitude return them without any widening step.
	/// </summary>
	private XDataRef<double> elevation = new XDataRef<double>("sim/flightmodel/position/elevation");

	private XDataRef<float> radioAltitude = new XDataRef<float>("sim/cockpit2/gauges/indicators/radio_altimeter_height_ft_pilot");

	private XDataRef<double> latitude = new XDataRef<double>("sim/flightmodel/position/latitude");

	private XDataRef<double> longitude = new XDataRef<double>("sim/flightmodel/position/longitude");

	private XDataRef<float> pitchAngle = new XDataRef<float>("sim/flightmodel/position/theta");

	private XDataRef<float> rollAngle = new XDataRef<float>("sim/flightmodel/position/phi");

	private XDataRef<float> pitchRate = new XDataRef<float>("sim/flightmodel/position/Q");

	private XDataRef<float> magneticHeading = new XDataRef<float>("sim/flightmodel/position/magpsi");

	private XDataRef<float> trueHeading = new XDataRef<float>("sim/flightmodel/position/psi");

	private XDataRef<float> flightPathAngle = new XDataRef<float>("sim/flightmodel/position/hpath");

	private XDataRef<float> angleOfAttack = new XDataRef<float>("sim/flightmodel/position/alpha");

	private XDataRef<float> magneticVariation = new XDataRef<float>("sim/flightmodel/position/magnetic_variation");

	/// <summary>
	/// Typed bool, so IsPaused can return Value directly without a comparison.
	/// </summary>
	private XDataRef<bool> paused = new XDataRef<bool>("sim/time/paused");

	private XDataRef<float> windDirection = new XDataRef<float>("sim/weather/wind_direction_degt");

	private XDataRef<float> windSpeed = new XDataRef<float>("sim/weather/wind_speed_kt");

	/// <summary>
	/// Nav-radio refs are held as two-element arrays: index 0 is bound to a nav1 path and index 1
	/// to a nav2 path, so a caller can pick the radio by index.
	/// </summary>
	private XDataRef<float>[] navObs = new XDataRef<float>[2]
	{
		new XDataRef<float>("sim/cockpit/radios/nav1_obs_degm"),
		new XDataRef<float>("sim/cockpit/radios/nav2_obs_degm2")
	};

	private XDataRef<float>[] navDmeDistance = new XDataRef<float>[2]
	{
		new XDataRef<float>("sim/cockpit/radios/nav1_dme_dist_m"),
		new XDataRef<float>("sim/cockpit/radios/nav2_dme_dist_m")
	};

	private XDataRef<float>[] navDirection = new XDataRef<float>[2]
	{
		new XDataRef<float>("sim/cockpit/radios/nav1_dir_degt"),
		new XDataRef<float>("sim/cockpit/radios/nav2_dir_degt")
	};

	private XDataRef<float> verticalSpeed = new XDataRef<float>("sim/flightmodel/position/vh_ind_fpm");

	/// <summary>
	/// Array-typed refs such as this one carry a whole dataref array in one field, unlike the
	/// two-element arrays of scalar refs above, which hold one ref per radio.
	/// </summary>
	private XDataRef<float[]> engineN1 = new XDataRef<float[]>("sim/flightmodel/engine/ENGN_N1_");

	private XDataRef<float[]> tireDeflection = new XDataRef<float[]>("sim/flightmodel/parts/tire_vrt_def_veh");

	private XDataRef<float>[] navCourse = new XDataRef<float>[2]
	{
		new XDataRef<float>("sim/cockpit/radios/nav1_course_degm"),
		new XDataRef<float>("sim/cockpit/radios/nav2_course_degm2")
	};

	private XDataRef<bool>[] navHasDme = new XDataRef<bool>[2]
	{
		new XDataRef<bool>("sim/cockpit2/radios/indicators/nav1_has_dme"),
		new XDataRef<bool>("sim/cockpit2/radios/indicators/nav2_has_dme")
	};

	private XDataRef<bool>[] navDisplayVertical = new XDataRef<bool>[2]
	{
		new XDataRef<bool>("sim/cockpit2/radios/indicators/nav1_display_vertical"),
		new XDataRef<bool>("sim/cockpit2/radios/indicators/nav2_display_vertical")
	};

	private XDataRef<bool>[] navDisplayHorizontal = new XDataRef<bool>[2]
	{
		new XDataRef<bool>("sim/cockpit2/radios/indicators/nav1_display_horizontal"),
		new XDataRef<bool>("sim/cockpit2/radios/indicators/nav2_display_horizontal")
	};

	private XDataRef<int>[] navFrequency = new XDataRef<int>[2]
	{
		new XDataRef<int>("sim/cockpit/radios/nav1_freq_hz"),
		new XDataRef<int>("sim/cockpit/radios/nav2_freq_hz")
	};

	private XDataRef<float>[] navHorizontalDeflection = new XDataRef<float>[2]
	{
		new XDataRef<float>("sim/cockpit2/radios/indicators/nav1_hdef_dots_pilot"),
		new XDataRef<float>("sim/cockpit2/radios/indicators/nav2_hdef_dots_copilot")
	};

	private XDataRef<float>[] navVerticalDeflection = new XDataRef<float>[2]
	{
		new XDataRef<float>("sim/cockpit2/radios/indicators/nav1_vdef_dots_pilot"),
		new XDataRef<float>("sim/cockpit2/radios/indicators/nav2_vdef_dots_copilot")
	};

	private XDataRef<float> seaLevelPressure = new XDataRef<float>("sim/weather/barometer_sealevel_inhg");

	private XDataRef<float> barometerSetting = new XDataRef<float>("sim/cockpit/misc/barometer_setting");

	private XDataRef<float[]> throttleUse = new XDataRef<float[]>("sim/flightmodel/engine/ENGN_thro_use");

	private XDataRef<float> elevatorTrim = new XDataRef<float>("sim/flightmodel/controls/elv_trim");

	/// <summary>
	/// Unlike the nav arrays, these two entries are not per-radio: index 0 is bound to the pitch
	/// path and index 1 to the roll path.
	/// </summary>
	private XDataRef<float>[] flightDirector = new XDataRef<float>[2]
	{
		new XDataRef<float>("sim/cockpit/autopilot/flight_director_pitch"),
		new XDataRef<float>("sim/cockpit/autopilot/flight_director_roll")
	};

	private XDataRef<float> rollRate = new XDataRef<float>("sim/flightmodel/position/P");

	private XDataRef<float> airspeedAcceleration = new XDataRef<float>("sim/cockpit2/gauges/indicators/airspeed_acceleration_kts_sec_pilot");

	/// <summary>
	/// These paths do not start with "sim/", unlike the other refs in this class.
	/// </summary>
	private XDataRef<float>[] navLatitude = new XDataRef<float>[2]
	{
		new XDataRef<float>("zenrevio/nav1_lat"),
		new XDataRef<float>("zenrevio/nav2_lat")
	};

	private XDataRef<float>[] navLongitude = new XDataRef<float>[2]
	{
		new XDataRef<float>("zenrevio/nav1_lon"),
		new XDataRef<float>("zenrevio/nav2_lon")
	};

	/// <summary>
	/// Index 0 is bound to the flaprat path and index 1 to flap2rat.
	/// </summary>
	private XDataRef<float>[] flapRatio = new XDataRef<float>[2]
	{
		new XDataRef<float>("sim/flightmodel/controls/flaprat"),
		new XDataRef<float>("sim/flightmodel/controls/flap2rat")
	};

	private XDataRef<float> currentPressure = new XDataRef<float>("sim/weather/barometer_current_inhg");

	private XDataRef<float> airDensity = new XDataRef<float>("sim/weather/rho");

	private XDataRef<float[]> gearDeployRatio = new XDataRef<float[]>("sim/flightmodel2/gear/deploy_ratio");

	private XDataRef<int[]> engineRunning = new XDataRef<int[]>("sim/flightmodel/engine/ENGN_running");

	private XDataRef<bool> hasJoystick = new XDataRef<bool>("sim/joystick/has_joystick");

	private XDataRef<float[]> joystickAxisValues = new XDataRef<float[]>("sim/joystick/joystick_axis_values");

	/// <summary>
	/// Of the override refs below, only this one and overrideFlightDirector are written by the
	/// constructor; the throttle and joystick overrides are not written by any code in this file.
	/// </summary>
	private XDataRef<bool> overrideAutopilot = new XDataRef<bool>("sim/operation/override/override_autopilot");

	private XDataRef<bool> overrideThrottles = new XDataRef<bool>("sim/operation/override/override_throttles");

	private XDataRef<bool> overrideFlightDirector = new XDataRef<bool>("sim/operation/override/override_flightdir");

	private XDataRef<int> autopilotMode = new XDataRef<int>("sim/cockpit/autopilot/autopilot_mode");

	/// <summary>
	/// Yoke axes are declared next to their joystick override refs; yokeRoll is read through
	/// GetYokeRoll and ReadYokeRoll, and yokePitch through GetYokePitch and ReadYokePitch.
	/// </summary>
	private XDataRef<float> yokeRoll = new XDataRef<float>("sim/joystick/yoke_roll_ratio");

	private XDataRef<bool> overrideJoystickRoll = new XDataRef<bool>("sim/operation/override/override_joystick_roll");

	private XDataRef<float> yokePitch = new XDataRef<float>("sim/joystick/yoke_pitch_ratio");

	private XDataRef<bool> overrideJoystickPitch = new XDataRef<bool>("sim/operation/override/override_joystick_pitch");

	private XDataRef<float> yokeHeading = new XDataRef<float>("sim/joystick/yoke_heading_ratio");

	private XDataRef<bool> overrideJoystickHeading = new XDataRef<bool>("sim/operation/override/override_joystick_heading");

	private XDataRef<float> rudderTrim = new XDataRef<float>("sim/flightmodel/controls/rud_trim");

	private XDataRef<float> aileronTrim = new XDataRef<float>("sim/flightmodel/controls/ail_trim");

	private XDataRef<float> ambientTemperature = new XDataRef<float>("sim/weather/temperature_ambient_c");

	/// <summary>
	/// Bound to the same path string as currentPressure, so both fields name one dataref.
	/// </summary>
	private XDataRef<float> ambientPressure = new XDataRef<float>("sim/weather/barometer_current_inhg");

	public XPlaneDataSource()
	{
		// Both overrides are set once per instance, before the connection handler is attached, and
		// nothing in this file sets them back to false.
		overrideAutopilot.Value = true;
		overrideFlightDirector.Value = true;
		// Attaches this instance's handler to XPlaneConnect's connection-change event; no code in
		// this file removes it.
		XPlaneConnect.onConnectionChanged += OnConnectionChanged;
	}

	/// <summary>
	/// Every member carries NoInlining, so the JIT always emits a real call to it, even when it
	/// only returns a constant.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetAirspeedAcceleration()
	{
		// Widening float to double is exact but shows float rounding: a stored 0.1f comes back as
		// about 0.10000000149.
		return airspeedAcceleration.Value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetYokeRoll()
	{
		// Adds one call level on top of ReadYokeRoll; both return the same value.
		return this.ReadYokeRoll();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double ReadYokeRoll()
	{
		return yokeRoll.Value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetIndicatedAirspeed()
	{
		return indicatedAirspeed.Value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetRollAngle()
	{
		return rollAngle.Value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetAngleOfAttack()
	{
		return angleOfAttack.Value;
	}

	/// <summary>
	/// Reads yokePitch directly, just as GetYokePitch does, so the two always agree.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public double ReadYokePitch()
	{
		return yokePitch.Value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetElevatorTrim()
	{
		return elevatorTrim.Value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public float GetMinusThree(int ah)
	{
		// The index argument is ignored: any value, including a negative one, yields -3.
		return -3f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetZeroCount()
	{
		// This group returns zero in several integer widths whatever the simulator state.
		return 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public ulong GetZeroUnsigned()
	{
		return 0uL;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetZeroIndex()
	{
		return 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public uint GetZeroUnsignedInt()
	{
		return 0u;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int TryGetZeroFlag(out bool ah)
	{
		// The out flag is always set to false and the return value is always 0, so a caller cannot
		// tell any case apart from these results.
		ah = false;
		return 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetZeroState()
	{
		return 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetLatitude()
	{
		// Already a double ref, so the value passes through with no conversion.
		return latitude.Value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public bool IsConnected()
	{
		// Read live on each call rather than cached, so the result follows XPlaneConnect's current
		// state.
		return XPlaneConnect.connected;
	}

	/// <summary>
	/// Discards its argument; IsConnected still reports XPlaneConnect.connected, so calling this
	/// has no effect on connection status.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public void SetConnectedFlag(bool ah)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetLongitude()
	{
		return longitude.Value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetMachNumber()
	{
		return machNumber.Value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetMagneticHeading()
	{
		return magneticHeading.Value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetMagneticVariation()
	{
		return magneticVariation.Value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool GetInactiveFlag()
	{
		// Always false, with no dataref behind it.
		return false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public bool IsPaused()
	{
		// Reflects the simulator's pause dataref at the moment of the call.
		return paused.Value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetPitchAngle()
	{
		return pitchAngle.Value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetPitchRate()
	{
		return pitchRate.Value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool GetDisabledFlag()
	{
		return false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetRadioAltitude()
	{
		return radioAltitude.Value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetRollRate()
	{
		return rollRate.Value;
	}

	/// <summary>
	/// This run of setters accepts values of several types and discards them; no field or dataref
	/// changes when they are called.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetFlagNoOp(bool ah)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetIntNoOp(int ah)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetDoubleNoOp(double ah)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetIndexedBoolNoOp(int ah, bool ai)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetShortNoOp(short ah)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetPairNoOp(bool ah, bool ai)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetUShortNoOp(ushort ah)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetIndexedFloatNoOp(int ah, float ai)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetByteNoOp(byte ah)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetRudderTrim()
	{
		return rudderTrim.Value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetFlightPathAngle()
	{
		// Returns the hpath ref; the name "angle" comes from the method, and the value is returned
		// without conversion beyond widening.
		return flightPathAngle.Value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetTrueHeading()
	{
		return trueHeading.Value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetVerticalSpeed()
	{
		return verticalSpeed.Value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetWindDirection()
	{
		return windDirection.Value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetWindSpeed()
	{
		return windSpeed.Value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetFloat(int ah, float ai)
	{
		// Forwards both arguments unchanged to WriteIndexedFloat on this same instance; no range
		// check on the index happens here.
		this.WriteIndexedFloat(ah, ai);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public float GetFloat(int ah)
	{
		// Forwards the index unchanged to ReadIndexedFloatValue on this instance and returns its
		// float result without widening.
		return this.ReadIndexedFloatValue(ah);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetSlotCount()
	{
		// A fixed count of 1, independent of the two-element nav arrays.
		return 1;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetFlags(bool ah, bool ai)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetOne()
	{
		return 1;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public string GetConnectionStatus()
	{
		// Returns this same text on every call and does not consult XPlaneConnect.connected the
		// way IsConnected does.
		return "Not connected";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetBoolNoOp(bool ah)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetZeroDouble()
	{
		// Fixed 0.0, with no dataref behind it.
		return 0.0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetYokePitch()
	{
		// Same source and result as ReadYokePitch.
		return yokePitch.Value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetAileronTrim()
	{
		// Widened from the float aileron trim ref, like GetRudderTrim and GetElevatorTrim.
		return aileronTrim.Value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetOneDouble()
	{
		return 1.0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool GetFalseFlag()
	{
		return false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetAmbientTemperature()
	{
		// Returns the temperature ref widened to double; nothing is converted between scales.
		return ambientTemperature.Value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public int GetSix()
	{
		// This member and the two after it return fixed numbers of different types: int 6, float 2
		// and double 0.1, each unaffected by the simulator.
		return 6;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public float GetTwoFloat()
	{
		// Typed float, so callers receive 2f without the widening step the dataref getters apply.
		return 2f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public double GetTenthDouble()
	{
		return 0.1;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool GetFalseValue()
	{
		// This member and GetFalseOption, like GetFalseFlag, always return false.
		return false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool GetFalseOption()
	{
		return false;
	}
}
