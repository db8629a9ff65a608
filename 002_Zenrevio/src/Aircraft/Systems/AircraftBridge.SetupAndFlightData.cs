/*
 * Builds the aircraft bridge and exposes live flight data. The constructor stores the options and
 * backend, installs a handle-validation callback, builds the electrical context, and registers a
 * radio unit for most radio IDs. It then creates the subsystem objects, passing each this bridge.
 * Most properties read through the backend Core on every call and cache nothing, so replacing Core
 * with SetCore redirects every later read. Engine data refs take element 0 of a per-engine array
 * for engine 1 and element 1 for engine 2.
 */
using ZenreVio.Core;
using ZenreVio.Core.Objects;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Aircraft_Systems
{
    internal partial class AircraftBridge : IAircraftDataRefs, IValueStore
    {
        /// <summary>
        /// Filled in the constructor with one entry per radio ID except Marker, ILS1 and ILS2, so
        /// indexing with those three throws KeyNotFoundException.
        /// </summary>
        public Dictionary<BeldaLor.RadioIDEnum, RadioUnit> Radios = new Dictionary<BeldaLor.RadioIDEnum, RadioUnit>();
        /// <summary>
        /// Holds 160 flags, the same number as the last entry of breakpoints.
        /// </summary>
        public bool[] StateFlags = new bool[160];
        /// <summary>
        /// Starts at DateTime.MinValue, which is earlier than any real time.
        /// </summary>
        private DateTime lastUpdate = DateTime.MinValue;
        /// <summary>
        /// Four ascending values; the last one matches the length of StateFlags.
        /// </summary>
        private int[] breakpoints = new int[4]
        {
      16,
      58,
      112,
      160
        };
        /// <summary>
        /// Three nullable slots that all start as null.
        /// </summary>
        public LoadItem?[] pendingValues = new LoadItem?[3];
        public bool[] toggles = new bool[2];
        /// <summary>
        /// Like lastUpdate, this starts at DateTime.MinValue.
        /// </summary>
        private DateTime lastRefresh = DateTime.MinValue;
        private DateTime lastSync = DateTime.MinValue;
        /// <summary>
        /// Both entries start at DateTime.MinValue.
        /// </summary>
        private DateTime[] timestamps = new DateTime[2]
        {
      DateTime.MinValue,
      DateTime.MinValue
        };
        private string title = "";
        private string description = "";
        private string unit = "";

        /// <summary>
        /// The order matters: Context must exist before Reader, which takes Context.Buses[0]. Core
        /// is set first so members that read the backend already have it.
        /// </summary>
        private AircraftBridge(
          ConfigurationSource options,
          IAircraftBackend core)
        {
            this.Options = options;
            this.Core = core;
            this.FlapsPosition = 2;
            // Validation is assigned through the type name, so the bridge built most recently
            // supplies the callback that ContextHandle uses.
            ContextHandle.Validation = new ContextHandle.ValidationCallback(this.IsHandleValid);
            this.Context = new ElectricalContext(this);
            foreach (BeldaLor.RadioIDEnum key in Enum.GetValues(typeof(BeldaLor.RadioIDEnum)))
            {
                // These three IDs are skipped, so they get no RadioUnit.
                if (key != BeldaLor.RadioIDEnum.Marker && key != BeldaLor.RadioIDEnum.ILS1 && key != BeldaLor.RadioIDEnum.ILS2)
                    this.Radios[key] = RadioUnit.Create(this, key);
            }
            // Shares the WarningLookup singleton rather than creating a per-bridge instance, as
            // the writer does below.
            this.Scheduler = WarningLookup.Instance;
            this.AuralWarnings = new AuralWarningSystem(this);
            this.Transport = new TransportLayer(this);
            this.Channel = new ChannelHandle(this);
            this.Profile = new ControlPanel(this);
            this.Handler = new MessageHandler(this);
            this.Registry = new RegistryEntry(this);
            this.Listener = new ListenerHandle(this);
            this.Formatter = new MiscSystemsPanel(this);
            this.Decoder = new DecoderState(this);
            this.Encoder = new EncoderSettings(this);
            this.Mapper = new MapperRule(this);
            this.Validator = new FuelQuantityValidator(this);
            this.Queue = new QueueItem(this);
            // Binds the reader to the first bus of the electrical context built above.
            this.Reader = new ReaderChannel(this, this.Context.Buses[0]);
            this.Writer = WriterChannel.Instance;
            this.Buffer = new BufferPool(this);
            this.Logger = new LogSink(this);
            this.Monitor = new MonitorProbe(this);
            this.McpPlugin = new SolriRiaPlugin(this);
            // The only subsystem that also receives the options.
            this.Cache = new CacheStore(options, this);
        }

        [DataRef("simulator.connected", "True if the underlying simulator is connected")]
        public bool IsConnected
        {
            // Asks the backend on each read, so the result follows the current Core.
            [MethodImpl(MethodImplOptions.NoInlining)] get => this.Core.IsConnected;
        }

        public string SimulatorName
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => this.Core.SimulatorName;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCore(
          IAircraftBackend core)
        {
            // Swaps the backend without a null check; every member that forwards to Core uses the
            // new one from its next call.
            this.Core = core;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetString(int id) => SettingsHost.Instance.GetString(id);

        /// <summary>
        /// Both decoded-value methods read from whatever Decoder.Current is at call time.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double[] GetDecodedValues() => this.Decoder.Current.GetValues();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double GetDecodedValue() => this.Decoder.Current.GetValue();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetReferenceValue() => this.Core.GetReferenceValue();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double[] GetEngineValues() => this.Core.GetEngineValues();

        [DataRef("aircraft.engine1.N1", "Engine 1 N1")]
        public double Engine1N1
        {
            // Index 0 of the N1 array is engine 1; the Engine2 properties use index 1.
            [MethodImpl(MethodImplOptions.NoInlining)] get => this.GetN1()[0];
        }

        [DataRef("aircraft.engine2.N1", "Engine 2 N1")]
        public double Engine2N1
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => this.GetN1()[1];
        }

        [DataRef("aircraft.engine1.N2", "Engine 1 N2")]
        public double Engine1N2
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => this.GetN2()[0];
        }

        [DataRef("aircraft.engine2.N2", "Engine 2 N2")]
        public double Engine2N2
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => this.GetN2()[1];
        }

        [DataRef("aircraft.engine1.EGT", "Engine 1 EGT")]
        public double Engine1Egt
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => this.GetEgt()[0];
        }

        [DataRef("aircraft.engine2.EGT", "Engine 2 EGT")]
        public double Engine2Egt
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => this.GetEgt()[1];
        }

        [DataRef("aircraft.engine1.FF", "Engine 1 FF")]
        public double Engine1FuelFlow
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => this.GetFuelFlow()[0];
        }

        [DataRef("aircraft.engine2.FF", "Engine 2 FF")]
        public double Engine2FuelFlow
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => this.GetFuelFlow()[1];
        }

        /// <summary>
        /// Returns the Quantities array of the validator's fuel tanks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double[] GetFuelTanks() => this.Validator.FuelTanks.Quantities;

        [DataRef("aircraft.pitch", "Aircraft pitch")]
        public override double Pitch
        {
            // The getter and setter call two overloads of Core.Pitch: one without an argument that
            // reads, and one taking the value that writes.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.Core.Pitch();
            [MethodImpl(MethodImplOptions.NoInlining)] set => this.Core.Pitch(value);
        }

        [DataRef("aircraft.bank", "Aircraft bank")]
        public override double Bank
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.Core.Bank();
            [MethodImpl(MethodImplOptions.NoInlining)] set => this.Core.Bank(value);
        }

        /// <summary>
        /// Read-only here, while MagneticHeading also has a setter, which calls
        /// Core.SetMagneticHeading.
        /// </summary>
        [DataRef("aircraft.heading.true", "Aircraft true heading")]
        public override double TrueHeading
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.Core.TrueHeading();
        }

        [DataRef("aircraft.heading.magnetic", "Aircraft magnetic heading")]
        public double MagneticHeading
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.Core.MagneticHeading();
            [MethodImpl(MethodImplOptions.NoInlining)] set => this.Core.SetMagneticHeading(value);
        }

        [DataRef("aircraft.wingload", "Aircraft wing loading")]
        public double WingLoad
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.Core.WingLoad();
        }

        [DataRef("aircraft.balance.MAC", "Aircraft MAC in %")]
        public double MacPercent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.Core.MacPercent();
        }

        [DataRef("aircraft.magnetic_variation", "Current magnetic variation at the aircraft position")]
        public double MagneticVariation
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.Core.MagneticVariation();
        }

        [DataRef("aircraft.track.magnetic", "Aircraft magnetic track")]
        public double MagneticTrack
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.Core.MagneticTrack();
        }

        [DataRef("aircraft.speed.ground", "Aircraft ground speed in KTS")]
        public override double GroundSpeedKnots
        {
            // Multiplies the value from GetGroundSpeed by 1.94384449, the metres-per-second to
            // knots factor; for example, 100 m/s gives about 194.38 kn.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.GetGroundSpeed() * 1.94384449;
        }

        public DateTime SimTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.Core.SimTime();
        }

        /// <summary>
        /// Returns the backend value unconverted; GroundSpeedKnots scales this value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetGroundSpeed() => this.Core.GroundSpeed();

        /// <summary>
        /// Altitude, Airspeed and AirDensity carry no DataRef attribute, unlike the properties
        /// above.
        /// </summary>
        public double Altitude
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.Core.Altitude();
        }

        public double Airspeed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.Core.Airspeed();
        }

        public double AirDensity
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.Core.AirDensity();
        }
    }
}
