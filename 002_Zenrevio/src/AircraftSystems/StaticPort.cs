/*
 * Models one static port for the aircraft model. When air-data failures are enabled, it creates a
 * port-blocked failure with a change handler. It also creates an ADM failure when the port has an
 * ADM.
 */
using BeldaLor;

namespace AircraftSystems;

internal partial class StaticPort : CockpitComponent
{
	private AircraftModel aircraft;

	private FailureItem portBlockedFailure;

	private FailureItem admFailure;

	private double altitudeValue;

	private double pressureValue;

	public StaticPort(string name, AircraftModel aircraft, bool hasExpPitotADM)
		: base(name + " Static port")
	{
		this.aircraft = aircraft;
		if (FailureSwitches.Extension.AirDataFailures)
		{
			portBlockedFailure = new FailureItem("Static port blocked " + name, (GlobalEntityId)null, new FaultCode(new short[] { 34 }), "Static port blocked " + name, "AD Static port blocked", name, new FailureTrigger[1]);
			portBlockedFailure.FailureChanged += OnPortBlocked;
			// Nested, so the ADM failure needs both conditions; the ALTN port, built without an
			// ADM, never gets one.
			if (hasExpPitotADM)
			{
				admFailure = new FailureItem("Static ADM failed " + name, (GlobalEntityId)null, new FaultCode(new short[] { 34 }), "Static ADM failed" + name, "AD Static ADM failed", name, new FailureTrigger[1]);
			}
		}
	}
}
