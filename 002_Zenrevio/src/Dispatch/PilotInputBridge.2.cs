/*
 * Exposes pilot input guidance, weather, throttle-quadrant, engine quick-start and reposition
 * controls as named data references. Each one carries a DataRef attribute with a key, a
 * description and DataRefPlugin as its plugin type. Most properties are thin wrappers over backing
 * fields or other members of the partial class. Some are read-only, while QuickStartEngines is
 * write-only and acts as a trigger. Two enums for time of day and position source complete the
 * file.
 */
using System.Runtime.CompilerServices;

namespace Dispatch
{
    internal partial class PilotInputBridge : SimulatorDataBase<BridgeSettings>, IPanelSource
    {
        /// <summary>
        /// Read/write guidance toggle. The pitch, roll and yaw properties below hold the required
        /// input for each axis.
        /// </summary>
        [DataRef("QTG.PilotInputGuidance.Enable", "Enable or Disable pilot input guidance", PluginType = typeof(DataRefPlugin))]
        public bool PilotInputGuidanceEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _8gV60QUPTE7hrmWh8lzkjWFLzge;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _8gV60QUPTE7hrmWh8lzkjWFLzge = value;
        }

        /// <summary>
        /// Stored as a plain double with no clamping or unit conversion in this accessor.
        /// </summary>
        [DataRef("QTG.PilotInputGuidance.Pitch", "Pitch input required", PluginType = typeof(DataRefPlugin))]
        public double PitchInput
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _ius0ZWPBLXTDmOr9M9fasaKleQc;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _ius0ZWPBLXTDmOr9M9fasaKleQc = value;
        }

        [DataRef("QTG.PilotInputGuidance.Roll", "Bank input required", PluginType = typeof(DataRefPlugin))]
        public double RollInput
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => FuelQuantity;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => FuelQuantity = value;
        }

        [DataRef("QTG.PilotInputGuidance.Yaw", "Rudder pedal input required", PluginType = typeof(DataRefPlugin))]
        public double YawInput
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _BedTmar4anXBqOE0DH9ImjNdBI1;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _BedTmar4anXBqOE0DH9ImjNdBI1 = value;
        }

        /// <summary>
        /// Read-only: with no setter declared, this property only returns whatever text the backing
        /// field already holds.
        /// </summary>
        [DataRef("QTG.setWeather", "Sets FS weather using METAR string", PluginType = typeof(DataRefPlugin))]
        public string WeatherMetar
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _9AUNtWIxhQnuYB3dN24AllfQS3W;
        }

        [DataRef("QTG.clearWeather", "Clears any FS weather", PluginType = typeof(DataRefPlugin))]
        public bool ClearWeather
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => IsGearDown;
        }

        [DataRef("QTG.disableTQInputs", "Disable TQ inputs when connected to SolriRia", PluginType = typeof(DataRefPlugin))]
        public bool DisableTqInputs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => IsFlapExtended;
        }

        /// <summary>
        /// Write-only trigger: each write of true calls PerformQuickStart, a write of false does
        /// nothing, and no getter exists to read the state back.
        /// </summary>
        [DataRef("QTG.quickStartEngines", "Enable engine quick start", PluginType = typeof(DataRefPlugin))]
        public bool QuickStartEngines
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { if (value) PerformQuickStart(); }
        }

        [DataRef("QTG.reposition.Apply", "Set this dataRef to true to call the repositioning command", PluginType = typeof(DataRefPlugin))]
        public bool RepositionApply
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _JY010P29IzxUT2SumTDfZ6RmLNd;
        }

        private static object syncLock = new object();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarkInitialized()
        {
            // MarkInitialized and MarkLoaded have the same effect: each sets IsPhaseLocked to
            // true, and neither clears it.
            IsPhaseLocked = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarkLoaded()
        {
            IsPhaseLocked = true;
        }

        public enum TimePeriodEnum
        {
            /// <summary>
            /// Explicit values fix each member's integer form, so a cast maps Day to 0 and Current
            /// to 4.
            /// </summary>
            Day = 0,
            Night = 1,
            Dusk = 2,
            Dawn = 3,
            Current = 4,
        }

        public enum PositionSourceMode
        {
            /// <summary>
            /// LatLon is 0, so it is the enum's default value.
            /// </summary>
            LatLon = 0,
            Attitude = 1,
            Altitude = 2,
        }
    }
}
