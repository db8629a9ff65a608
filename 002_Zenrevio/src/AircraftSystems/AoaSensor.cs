/*
 * Models one angle-of-attack sensor, adding "AoA sensor" to its component name and creating a
 * failure item whose labels carry the given name.
 */
using BeldaLor;

namespace AircraftSystems;

internal class AoaSensor : CockpitComponent
{
	private AircraftModel aircraft;

	public FailureItem AoaFault;

	public AoaSensor(string name, AircraftModel aircraft)
		: base(name + " AoA sensor")
	{
		this.aircraft = aircraft;
		AoaFault = new FailureItem("AOA sensor failed " + name, (GlobalEntityId)null, new FaultCode(new short[] { 34 }), "AOA sensor failed " + name, "AOA sensor failed", name, new FailureTrigger[1]);
	}
}
