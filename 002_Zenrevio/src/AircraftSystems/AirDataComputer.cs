/*
 * Builds the air-data sensor set from one shared adapter: three static ports, three pitot probes,
 * two angle-of-attack sensors and one TAT probe. Each pitot takes the static port at its own array
 * index, so the ports must exist first. The first two ports and pitots are primary and the third
 * is not.
 */
namespace AircraftSystems {
    internal class AirDataComputer : DeviceBase {
        private AircraftAdapter adapter;
        public PitotProbe[] pitots;
        public StaticPort[] staticPorts;
        public AoaSensor[] aoaSensors;
        public TatProbe tatProbe;

        public AirDataComputer(AircraftAdapter adapter) : base("AirData") {
            this.adapter = adapter;
            staticPorts = new StaticPort[] {
                new StaticPort("Captain", adapter, true),
                new StaticPort("F/O", adapter, true),
                new StaticPort("ALTN", adapter, false)
            };
            pitots = new PitotProbe[] {
                new PitotProbe("Captain", adapter, true, staticPorts[0]),
                new PitotProbe("F/O", adapter, true, staticPorts[1]),
                new PitotProbe("AUX", adapter, false, staticPorts[2])
            };
            aoaSensors = new AoaSensor[] {
                new AoaSensor("Captain", adapter),
                new AoaSensor("F/O", adapter)
            };
            // The auto OAT flag is true only when the setting equals exactly 1; any other value
            // yields false.
            tatProbe = new TatProbe("TAT Probe", adapter, CockpitSetup.Instance.GetSetting(ObdeTro.CockpitSetupItemsEnum.FMSautoOAT) == 1);
        }
    }
}
