/*
 * Holds one pitot probe's state: its paired static port, heating flag, saved readings, filter
 * values and up to three warnings. The global failure flags are read once, in the constructor, to
 * decide which warnings exist. The unreliable and blocked warnings get state-change handlers. The
 * ADM-failed warning is built only for primary probes, and no handler is attached to it here.
 */
using System;
using System.Runtime.CompilerServices;

namespace AircraftSystems {
    internal partial class PitotProbe : AircraftSystem {
        private WarningMessage unreliableMessage;
        private WarningMessage admFailedMessage;
        private AircraftAdapter adapter;
        /// <summary>
        /// This is the port passed in at construction; the air-data computer gives each probe the
        /// port at the same index, so the AUX probe gets the ALTN port.
        /// </summary>
        private StaticPort staticPort;
        private bool isHeated;
        private double savedPressure;
        private double savedAirspeed;
        private double savedAltitude;
        private double savedTemperature;
        private WarningMessage blockedMessage;
        private bool isAlternate;
        public double altitudeOffset;
        private double lastSampleValue;
        private DateTime lastSampleTime;
        private double filterValue;

        [SimDataAttribute]
        public bool IsHeated {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return isHeated; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { isHeated = value; }
        }

        public PitotProbe(string name, AircraftAdapter adapter,
            bool isPrimary, StaticPort staticPort) : base(name + " Pitot") {
            this.adapter = adapter;
            this.staticPort = staticPort;
            isAlternate = !isPrimary;
            // When this flag is off, unreliableMessage stays null, so any code that reads it must
            // allow for null.
            if (InstrumentFailureFlags.Instance.AirspeedFailures) {
                unreliableMessage = new WarningMessage("Airspeed unreliable " + name, null,
                    new CodeSet(new short[] {
                        34
                    }), "Airspeed unreliable " + name, "Airspeed unreliable", name,
                    new RandomKind[1]);
                unreliableMessage.StateChanged +=
                    new WarningMessage.EntityEventHandler(OnUnreliableChanged);
            }
            // When air-data failures are off, blockedMessage also stays null.
            if (FailureFlags.Instance.AirDataFailures) {
                blockedMessage = new WarningMessage("Pitot port blocked " + name, null,
                    new CodeSet(new short[] {
                        34
                    }), "Pitot port blocked " + name, "AD Pitot port blocked", name,
                    new RandomKind[1]);
                blockedMessage.StateChanged +=
                    new WarningMessage.EntityEventHandler(OnBlockedChanged);
            }

            // The non-short-circuit & evaluates both operands, but for bools the result is the
            // same as &&, so this warning exists only for primary probes with air-data failures
            // on.
            if (FailureFlags.Instance.AirDataFailures & isPrimary) {
                admFailedMessage = new WarningMessage("Pitot ADM failed " + name, null,
                    new CodeSet(new short[] {
                        34
                    }), "Pitot ADM failed " + name, "AD Pitot ADM failed", name, new RandomKind[1]);
            }
        }

        [SimDataAttribute]
        public double FieldElevation {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return adapter.TrueAirspeed; }
        }
    }
}
