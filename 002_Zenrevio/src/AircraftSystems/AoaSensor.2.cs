/*
 * Models one angle-of-attack sensor whose only state is the shared adapter and a failure warning
 * labelled with the sensor's name.
 */
namespace AircraftSystems {
    internal class AoaSensor : AircraftSystem {
        private AircraftAdapter adapter;
        public WarningMessage sensorFailure;

        public AoaSensor(string name, AircraftAdapter adapter) : base(name + " AoA sensor") {
            this.adapter = adapter;
            // Unlike the pitot and static warnings, this one is created regardless of any failure
            // flag.
            sensorFailure = new WarningMessage("AOA sensor failed " + name, null,
                new CodeSet(new short[] {
                    34
                }), "AOA sensor failed " + name, "AOA sensor failed", name, new RandomKind[1]);
        }
    }
}
