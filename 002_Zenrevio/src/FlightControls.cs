/*
 * Groups the aircraft's elevator, aileron and rudder axes, trim panel, tiller, toe brakes and
 * speedbrake into one element, and exposes trim values as metadata-tagged properties. The
 * constructor registers those properties under the "aircraft.flightControls." prefix, then fills
 * the axis dictionary that the typed Rudder, Aileron and Elevator properties read. Elevator trim
 * calls go straight to the aircraft each time, while aileron and rudder trim go to the Callback
 * object of their axis control. Nothing here caches trim values.
 */
using System.Collections.Generic;
using UFMC;
using PluginHub;
using BeldaLor;
using SimConnectLib;
using System.Runtime.CompilerServices;
using ObdeTro;
using PMDG_NG3_SDK;
using SimConnectLib.SimVars;
using System.Threading;
using AlteLin;

class FlightControls : Element {
	/// <summary>
	/// The cast needs a RudderControl stored under the Rudder key; a missing key throws
	/// KeyNotFoundException and a different type throws InvalidCastException.
	/// </summary>
	internal RudderControl Rudder => (RudderControl)_axes[ObdeTro.AxisTypeEnum.Rudder];
	internal AileronControl Aileron => (AileronControl)_axes[ObdeTro.AxisTypeEnum.Aileron];
	internal ElevatorControl Elevator => (ElevatorControl)_axes[ObdeTro.AxisTypeEnum.Elevator];
	private System.Threading.Thread _thread;
	private Aircraft _aircraft;
	private readonly PilotControls _tiller;
	private readonly PilotControls _toebrakeLeft;
	private readonly PilotControls _toebrakeRight;
	/// <summary>
	/// One control per axis type, stored by the constructor under the key that matches its concrete
	/// type.
	/// </summary>
	private readonly Dictionary<AxisTypeEnum, ControlBase2> _axes = new Dictionary<AxisTypeEnum, ControlBase2>();

	private double? _lastElevator;

	private double? _lastAileron;

	private double? _lastRudder;

	[PropertyMeta("trim.elevator", "Elevator trim position (in radians)")]
	public double ElevatorTrim {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => _aircraft.GetElevatorTrim();
	}

	[PropertyMeta("trim.elevator.units", "Elevator trim units")]
	public double ElevatorTrimUnits {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => _aircraft.GetElevatorTrimUnits();
	}

	/// <summary>
	/// The setter passes the value on unchanged; nothing here clamps it to the -1 to 1 range.
	/// </summary>
	[PropertyMeta("trim.elevator.position", "Elevator trim control input: -1 to 1")]
	public double ElevatorTrimPosition {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => _aircraft.GetElevatorTrimInput();
		[MethodImpl(MethodImplOptions.NoInlining)]
		set => _aircraft.SetElevatorTrimInput(value);
	}

	/// <summary>
	/// These read through Aileron, and the rudder ones through Rudder, so they work only once the
	/// constructor has filled _axes.
	/// </summary>
	[PropertyMeta("trim.aileron.units", "Aileron trim units")]
	public double AileronTrimUnits {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => Aileron.Callback.TrimUnits;
		set => Aileron.Callback.TrimUnits = value;
	}

	[PropertyMeta("trim.rudder.units", "Rudder trim units")]
	public double RudderTrimUnits {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => Rudder.Callback.TrimUnits;
		set => Rudder.Callback.TrimUnits = value;
	}

	/// <summary>
	/// The flag passes straight through to the rudder callback; this setter never clears it after
	/// use.
	/// </summary>
	[PropertyMeta("resetRudderTrim", "Control to reset Rudder Trim")]
	public bool ResetRudderTrim {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => Rudder.Callback.ResetTrim;
		set => Rudder.Callback.ResetTrim = value;
	}

	[PropertyMeta("resetAileronTrim", "Control to reset Aileron Trim")]
	public bool ResetAileronTrim {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => Aileron.Callback.ResetTrim;
		set => Aileron.Callback.ResetTrim = value;
	}

	internal TrimPanel Trim;

	public SpeedbrakeLever Speedbrake;

	public FlightControls(Aircraft aircraft) {
		PropertyMetaAttribute.Register("aircraft.flightControls.", this);
		_aircraft = aircraft;

		_axes[AxisTypeEnum.Elevator] = new ElevatorControl(aircraft);
		_axes[AxisTypeEnum.Aileron] = new AileronControl(aircraft);
		_axes[AxisTypeEnum.Rudder] = new RudderControl(aircraft);

		Trim = new TrimPanel(aircraft);

		// Unlike the toe brakes, the tiller passes default for the last two entity ids and true
		// for the final flag.
		_tiller = new PilotControls("Tiller", "Max left", "Max right", ObdeTro.GlobalEntityEnum.A_FC_TILLER_CAPT, ObdeTro.GlobalEntityEnum.A_FC_TILLER_FO, default, default, true);
		_toebrakeLeft = new PilotControls("Toebrake left", "Minimum", "Maximum", ObdeTro.GlobalEntityEnum.A_FC_TOEBRAKE_LEFT_CAPT, ObdeTro.GlobalEntityEnum.A_FC_TOEBRAKE_LEFT_FO, ObdeTro.GlobalEntityEnum.S_FC_TOEBRAKE_LEFT_CAPT, ObdeTro.GlobalEntityEnum.S_FC_TOEBRAKE_LEFT_FO, false);
		_toebrakeRight = new PilotControls("Toebrake right", "Minimum", "Maximum", ObdeTro.GlobalEntityEnum.A_FC_TOEBRAKE_RIGHT_CAPT, ObdeTro.GlobalEntityEnum.A_FC_TOEBRAKE_RIGHT_FO, ObdeTro.GlobalEntityEnum.S_FC_TOEBRAKE_RIGHT_CAPT, ObdeTro.GlobalEntityEnum.S_FC_TOEBRAKE_RIGHT_FO, false);

		Speedbrake = new SpeedbrakeLever(aircraft);

		// The new binding is not kept in any field; it uses the element at index 3 of the active
		// mode's button list.
		new ButtonBinding(aircraft, aircraft.ActiveMode.Buttons[3]);
	}
}
