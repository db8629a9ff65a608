/*
 * Models the total-air-temperature probe, keeping the given auto-OAT flag and always creating its
 * failure item, with no switch check.
 */
using BeldaLor;

namespace AircraftSystems;

internal class TatProbe : CockpitComponent
{
	private AircraftModel aircraft;

	public FailureItem TatFault;

	[Bindable]
	private bool autoOat;

	public TatProbe(string name, AircraftModel aircraft, bool autoOat)
		: base(name)
	{
		this.aircraft = aircraft;
		this.autoOat = autoOat;
		TatFault = new FailureItem("TAT probe failed", (GlobalEntityId)null, new FaultCode(new short[] { 34 }), "TAT probe failed", "TAT probe failed", name, new FailureTrigger[1]);
	}
}
