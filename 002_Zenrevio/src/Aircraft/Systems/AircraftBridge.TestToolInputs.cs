/*
 * Exposes test-guidance and sim-setup values of the bridge as named data references, each property
 * tagged with a DataRef key, a description and the Remarks type. Roll and yaw guidance are plain
 * read/write backing fields, while the weather, throttle-quadrant disable and reposition flags
 * only return their stored values because these properties have no setter. The fuel tank
 * properties pass straight through to a fuel preset object, and both send flags report a preset's
 * CanSend readiness. Writing true to the quick-start property runs the quick-start routine
 * immediately.
 */
using System.Runtime.CompilerServices;

namespace Aircraft_Systems
{
    internal partial class AircraftBridge : IAircraftDataRefs, IValueStore
    {
        [DataRef("QTG.PilotInputGuidance.Roll", "Bank input required", Remarks = typeof(Remarks))]
        public double PilotInputRoll
        {
            // NoInlining stops the JIT from inlining the accessor into its callers; every accessor
            // here carries it, so each property read or write is a real method call.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _kfFiOKbdco1rQPxRCQ28zsiUlQn;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _kfFiOKbdco1rQPxRCQ28zsiUlQn = value;
            }
        }

        [DataRef("QTG.PilotInputGuidance.Yaw", "Rudder pedal input required", Remarks = typeof(Remarks))]
        public double PilotInputYaw
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _mxtf7pxyunRpx3lZZ75nL9Lj0fb;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _mxtf7pxyunRpx3lZZ75nL9Lj0fb = value;
            }
        }

        [DataRef("QTG.setWeather", "Sets FS weather using METAR string", Remarks = typeof(Remarks))]
        public string SetWeather
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Only returns the stored string; reading it does not apply or change any weather.
                return _dNCAdeKqyIm0G22VjluJcNgClmCA;
            }
        }

        [DataRef("QTG.clearWeather", "Clears any FS weather", Remarks = typeof(Remarks))]
        public bool ClearWeather
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _DH6abU8kETroWSwZKnt6F317Rqp;
            }
        }

        [DataRef("QTG.disableTQInputs", "Disable TQ inputs when connected to SolriRia", Remarks = typeof(Remarks))]
        public bool DisableTqInputs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _5wdiJFuo2fBdpulSpvmbMBIC195;
            }
        }

        [DataRef("QTG.quickStartEngines", "Enable engine quick start", Remarks = typeof(Remarks))]
        public bool QuickStartEngines
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The property is write-only and false is ignored, so writing false does not undo
                // a quick start, and each true write runs the routine again.
                if (value)
                {
                    RunQuickStart();
                }
            }
        }

        [DataRef("QTG.sendWeight", "Send preset weight to sim", Remarks = typeof(Remarks))]
        public bool SendWeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The value comes from the weight preset's CanSend rather than a field of this
                // class.
                return _w1sMFdxcS6zLzzyZNGbo2jsAG9K.CanSend;
            }
        }

        [DataRef("QTG.setFuelCenter", "Set fuel on center tank", Remarks = typeof(Remarks))]
        public double FuelCenter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Reads and writes go straight to the preset's Center field with no range check;
                // Left and Right below work the same way.
                return _tUcDXg7bygDqOb05eiTlFb6f4fp.Center;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _tUcDXg7bygDqOb05eiTlFb6f4fp.Center = value;
            }
        }

        [DataRef("QTG.setFuelLeft", "Set fuel on left tank", Remarks = typeof(Remarks))]
        public double FuelLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _tUcDXg7bygDqOb05eiTlFb6f4fp.Left;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _tUcDXg7bygDqOb05eiTlFb6f4fp.Left = value;
            }
        }

        [DataRef("QTG.setFuelRight", "Set fuel on right tank", Remarks = typeof(Remarks))]
        public double FuelRight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _tUcDXg7bygDqOb05eiTlFb6f4fp.Right;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _tUcDXg7bygDqOb05eiTlFb6f4fp.Right = value;
            }
        }

        [DataRef("QTG.sendFuel", "Send preset fuel to sim", Remarks = typeof(Remarks))]
        public bool SendFuel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Like SendWeight, this reflects the fuel preset's own CanSend rather than a
                // separate flag.
                return _tUcDXg7bygDqOb05eiTlFb6f4fp.CanSend;
            }
        }

        [DataRef("QTG.reposition.Apply", "Set this dataRef to true to call the repositioning command", Remarks = typeof(Remarks))]
        public bool RepositionApply
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _h6x6uxNT6mLcSy97MBIh53VR2N;
            }
        }

        private static object syncRoot = new object();

        private partial struct WeightPreset
        {
            /// <summary>
            /// In a default-initialised struct this array is null until it is assigned.
            /// </summary>
            public LoadItem[] Slots;

            /// <summary>
            /// Private to the struct, so only WeightPreset's own members can read this constant.
            /// </summary>
            private const double Threshold = 100.0;
        }

        private partial struct FuelPreset
        {
            /// <summary>
            /// The tank amounts are public fields, so the fuel properties above overwrite them
            /// directly.
            /// </summary>
            public double Center;

            public double Left;

            public double Right;

            /// <summary>
            /// A separate constant from WeightPreset's Threshold: 50.0 here against 100.0 there,
            /// and each is private to its own struct.
            /// </summary>
            private const double Threshold = 50.0;
        }
    }
}
