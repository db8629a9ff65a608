/*
 * Holds one static port's saved pressure and temperature plus its failure warnings. Both warnings
 * exist only when air-data failures are on at construction. In that case the blocked warning
 * always gets a state-change handler, while the ADM-failed warning is added only for primary
 * ports.
 */
namespace AircraftSystems {
    internal partial class StaticPort : AircraftSystem {
        private AircraftAdapter adapter;
        private WarningMessage blockedMessage;
        private WarningMessage admFailedMessage;
        private double savedPressure;
        private double savedTemperature;

        public StaticPort(string name, AircraftAdapter adapter, bool isPrimary) : base(name + " Static port") {
            this.adapter = adapter;
            // With the flag off, both warnings stay null.
            if (FailureFlags.Instance.AirDataFailures) {
                blockedMessage = new WarningMessage("Static port blocked " + name, null,
                    new CodeSet(new short[] {
                        34
                    }), "Static port blocked " + name, "AD Static port blocked", name,
                    new RandomKind[1]);
                blockedMessage.StateChanged +=
                    new WarningMessage.EntityEventHandler(OnBlockedChanged);
                // The ALTN port, built as non-primary, never gets an ADM-failed warning.
                if (isPrimary) {
                    admFailedMessage = new WarningMessage("Static ADM failed " + name, null,
                        new CodeSet(new short[] {
                            34
                        }), "Static ADM failed " + name, "AD Static ADM failed", name, new RandomKind[1]);
                }
            }
        }
    }
}
