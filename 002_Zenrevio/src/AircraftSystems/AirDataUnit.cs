/*
 * Builds the air-data sensor set for one aircraft model: three static ports, three pitot probes,
 * two angle-of-attack sensors and one total-air-temperature probe. Ports are built first because
 * each pitot probe takes the port at its own index.
 */
namespace AircraftSystems;

internal class AirDataUnit : Subsystem
{
	private AircraftModel aircraft;

	public PitotProbe[] PitotProbes;

	public StaticPort[] StaticPorts;

	public AoaSensor[] AoaSensors;

	public TatProbe TatProbe;

	public AirDataUnit(AircraftModel aircraft)
		: base("AirData")
	{
		this.aircraft = aircraft;
		StaticPorts = new StaticPort[3]
		{
			new StaticPort("Captain", aircraft, hasExpPitotADM: true),
			new StaticPort("F/O", aircraft, hasExpPitotADM: true),
			new StaticPort("ALTN", aircraft, hasExpPitotADM: false)
		};
		PitotProbes = new PitotProbe[3]
		{
			new PitotProbe("Captain", aircraft, hasExpPitotADM: true, StaticPorts[0]),
			new PitotProbe("F/O", aircraft, hasExpPitotADM: true, StaticPorts[1]),
			new PitotProbe("AUX", aircraft, hasExpPitotADM: false, StaticPorts[2])
		};
		AoaSensors = new AoaSensor[2]
		{
			new AoaSensor("Captain", aircraft),
			new AoaSensor("F/O", aircraft)
		};
		// The auto-OAT flag is true only when the FMSautoOAT setup value equals exactly 1.
		TatProbe = new TatProbe("TAT Probe", aircraft, CockpitSwitches.Extension.GetSetupValue(ObdeTro.CockpitSetupItemsEnum.FMSautoOAT) == 1);
	}
}
