/*
 * Models one pitot probe bound to a static port, with failure items that exist only when the
 * matching switches are on. The airspeed-unreliable and port-blocked failures register change
 * handlers. The ADM failure needs both air-data failures and an ADM, and gets no handler here.
 * SourceCorrection is read through from the aircraft model each time, not stored.
 */
using System;
using System.Runtime.CompilerServices;
using BeldaLor;

namespace AircraftSystems;

internal partial class PitotProbe : CockpitComponent
{
	private FailureItem airspeedUnreliableFailure;

	private FailureItem admFailure;

	private AircraftModel aircraft;

	private StaticPort staticPort;

	private bool isFailed;

	private double airspeedValue;

	private double altitudeValue;

	private double verticalSpeedValue;

	private double temperatureValue;

	private FailureItem portBlockedFailure;

	private bool noAdm;

	public double AirspeedReading;

	private double previousAltitude;

	private DateTime previousSampleTime;

	private double filteredVerticalSpeed;

	[Bindable]
	public bool IsFailed
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return isFailed;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			isFailed = value;
		}
	}

	public PitotProbe(string name, AircraftModel aircraft, bool hasExpPitotADM, StaticPort staticPort)
		: base(name + " Pitot")
	{
		this.aircraft = aircraft;
		this.staticPort = staticPort;
		// Kept inverted, so a probe built with hasExpPitotADM false, such as AUX, has noAdm true.
		noAdm = !hasExpPitotADM;
		// When this switch is off, airspeedUnreliableFailure stays null and no handler is
		// attached.
		if (ConfigSwitches.Extension.AirspeedUnreliableFailure)
		{
			airspeedUnreliableFailure = new FailureItem("Airspeed unreliable " + name, (GlobalEntityId)null, new FaultCode(new short[] { 34 }), "Airspeed unreliable " + name, "Airspeed unreliable", name, new FailureTrigger[1]);
			airspeedUnreliableFailure.FailureChanged += OnAirspeedUnreliable;
		}
		if (FailureSwitches.Extension.AirDataFailures)
		{
			portBlockedFailure = new FailureItem("Pitot port blocked " + name, (GlobalEntityId)null, new FaultCode(new short[] { 34 }), "Pitot port blocked " + name, "AD Pitot port blocked", name, new FailureTrigger[1]);
			portBlockedFailure.FailureChanged += OnPortBlocked;
		}
		// Both operands are plain bools, so & gives the same result as && here: with air-data
		// failures on but no ADM, the ADM failure stays null.
		if (FailureSwitches.Extension.AirDataFailures & hasExpPitotADM)
		{
			admFailure = new FailureItem("Pitot ADM failed " + name, (GlobalEntityId)null, new FaultCode(new short[] { 34 }), "Pitot ADM failed" + name, "AD Pitot ADM failed", name, new FailureTrigger[1]);
		}
	}

	[Bindable]
	public double SourceCorrection
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return aircraft.SourceCorrection;
		}
	}
}
