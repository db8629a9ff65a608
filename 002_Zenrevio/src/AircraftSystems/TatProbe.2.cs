/*
 * Models the TAT probe: a failure warning that is always created, and an auto OAT flag fixed at
 * construction.
 */
namespace AircraftSystems {
    internal class TatProbe : AircraftSystem {
        private AircraftAdapter adapter;
        public WarningMessage probeFailure;

        /// <summary>
        /// The flag is marked as simulation data even though the field is private.
        /// </summary>
        [SimDataAttribute]
        private bool useAutoOat;

        public TatProbe(string name, AircraftAdapter adapter, bool useAutoOat) : base(name) {
            this.adapter = adapter;
            this.useAutoOat = useAutoOat;
            probeFailure = new WarningMessage("TAT probe failed", null, new CodeSet(new short[] {
                34
            }), "TAT probe failed", "TAT probe failed", name, new RandomKind[1]);
        }
    }
}
