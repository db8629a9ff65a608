/*
 * Models one of two flight control computers, side A or B, as a Component tied to an
 * AircraftModel. Airspeed, altitude and vertical speed are read straight from the aircraft on
 * every access. Heading, validity, the attitude angles and the data words are each computed by a
 * delegate that is fetched by number from Module1.Invoke and called with this instance. A partner
 * computer can be linked afterwards through SetPartner; until then Partner is null.
 */
using BeldaLor;
using BeldaLor.Zentenor429;

namespace AircraftSystems
{
    internal class FlightControlComputer : Component
    {
        private readonly AircraftModel aircraft;

        /// <summary>
        /// Set from the constructor flag; true means side A, which also selects link 0 and the "A"
        /// name suffix.
        /// </summary>
        private bool isSideA;

        /// <summary>
        /// Stays null until SetPartner is called, so readers of Partner must allow for an unlinked
        /// computer.
        /// </summary>
        private FlightControlComputer partner;

        internal FlightControlComputer Partner
        {
            get
            {
                return partner;
            }
            private set
            {
                partner = value;
            }
        }

        public DataStruct PrimaryZentenorWord
        {
            get
            {
                try
                {
                    // Fetches the delegate registered under number 67, casts it to the matching
                    // getter type and invokes it on this computer; if the fetched object is
                    // another delegate type, the cast throws InvalidCastException to the caller.
                    return ((ZentenorWordGetter)Module1.Invoke.Invoke(67))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Passes through with no caching, so each read reflects the aircraft's current value.
        /// </summary>
        public double Airspeed => aircraft.Airspeed;

        public double Altitude => aircraft.Altitude;

        public double Heading
        {
            get
            {
                try
                {
                    return ((DoubleGetter)Module1.Invoke.Invoke(68))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        public bool IsValid
        {
            get
            {
                try
                {
                    return ((BoolGetter)Module1.Invoke.Invoke(69))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        public DataStruct AltZentenorWord
        {
            get
            {
                try
                {
                    return ((AltZentenorWordGetter)Module1.Invoke.Invoke(70))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        public double VerticalSpeed => aircraft.VerticalSpeed;

        public DataStruct PitchZentenorWord
        {
            get
            {
                try
                {
                    return ((PitchZentenorWordGetter)Module1.Invoke.Invoke(71))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        public DataStruct RollZentenorWord
        {
            get
            {
                try
                {
                    return ((RollZentenorWordGetter)Module1.Invoke.Invoke(72))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        public double PitchAngle
        {
            get
            {
                try
                {
                    return ((PitchAngleGetter)Module1.Invoke.Invoke(73))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        public double RollAngle
        {
            get
            {
                try
                {
                    return ((RollAngleGetter)Module1.Invoke.Invoke(74))(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// With v true, the computer is named "FCC A" and uses the first entry of
        /// w.Components.FccLinks as its only source link; with v false, it is "FCC B" and uses the
        /// second. w's components must already exist, because the base call reads them before this
        /// body runs.
        /// </summary>
        internal FlightControlComputer(bool v, AircraftModel w)
            : base(new SourceLink[] { w.Components.FccLinks[v ? 0 : 1] }, "FCC " + (v ? "A" : "B"), null, null, 5, null, 1.3f)
        {
            string text = "FCC " + (v ? "A" : "B");
            isSideA = v;
            aircraft = w;
            // The failure is registered only when the option is on, and its title, message and
            // side tag reuse the same side letter as the component name.
            if (SimulationOptions.Extension.FccFailureEnabled)
            {
                AddFailure(new FaultReport(text + " failure", null, new FaultCodes(new short[] { 22, 11 }), text + " failed and is unavailable", "FCC", v ? "A" : "B", System.Array.Empty<FailureCondition>()));
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetPartner(FlightControlComputer v)
        {
            // This is the only way to set the partner from outside, since the property setter is
            // private; passing null unlinks it.
            Partner = v;
        }

        /// <summary>
        /// Each delegate type gives the signature for one numbered lookup, and the cast in each
        /// getter depends on the lookup returning exactly that type.
        /// </summary>
        private delegate DataStruct ZentenorWordGetter(FlightControlComputer computer);

        private delegate double DoubleGetter(FlightControlComputer computer);

        private delegate bool BoolGetter(FlightControlComputer computer);

        private delegate DataStruct AltZentenorWordGetter(FlightControlComputer computer);

        private delegate DataStruct PitchZentenorWordGetter(FlightControlComputer computer);

        private delegate DataStruct RollZentenorWordGetter(FlightControlComputer computer);

        private delegate double PitchAngleGetter(FlightControlComputer computer);

        private delegate double RollAngleGetter(FlightControlComputer computer);
    }
}
