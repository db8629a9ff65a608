/*
 * Exposes the QTG inputs of the aircraft adapter as named control properties, each tagged with a
 * ControlProperty key such as "QTG.reposition.Lat" and a description. Most of these properties
 * only read or write one backing field of the class. The reposition coordinates, the on-ground
 * flag and the pilot input guidance values can be read and written, while the weather,
 * throttle-quadrant and apply flags only return their stored fields. Writing true to
 * QuickStartEngines runs Reposition at once and stores nothing. Two private helpers raise the
 * shared needsRefresh flag, and two enums list time-of-day choices and reposition modes.
 */
using System.Runtime.CompilerServices;

namespace AircraftSystems
{
    internal partial class AircraftAdapter : IAircraftState, IAircraftSnapshot
    {
        private static object stateLock = new object();

        /// <summary>
        /// No range check is made, so any double, such as 200.0, is stored as given and read back
        /// unchanged.
        /// </summary>
        [ControlProperty("QTG.reposition.Lat", "Latitude to be used by the QTG reposition", _hmlcncXe8XNiF3u49xVLyuQ58HD = typeof(SimulatorFeatures))]
        public double ReposLatitude
        {
            // NoInlining makes the runtime keep this accessor as a separate method call instead of
            // inlining it at call sites. Every accessor in this class carries the same attribute.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.reposLatitude;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.reposLatitude = value;
            }
        }

        [ControlProperty("QTG.reposition.Lon", "Longitude to be used by the QTG reposition", _hmlcncXe8XNiF3u49xVLyuQ58HD = typeof(SimulatorFeatures))]
        public double ReposLongitude
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.reposLongitude;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.reposLongitude = value;
            }
        }

        /// <summary>
        /// This flag is only stored here for the reposition to use. Setting it does not move the
        /// aircraft.
        /// </summary>
        [ControlProperty("QTG.reposition.OnGround", "On Ground status to be used by the QTG reposition", _hmlcncXe8XNiF3u49xVLyuQ58HD = typeof(SimulatorFeatures))]
        public bool ReposOnGround
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.reposOnGround;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.reposOnGround = value;
            }
        }

        /// <summary>
        /// The enable flag is independent of the pitch, roll and yaw values, so writing those
        /// values does not switch guidance on.
        /// </summary>
        [ControlProperty("QTG.PilotInputGuidance.Enable", "Enable or Disable pilot input guidance", _hmlcncXe8XNiF3u49xVLyuQ58HD = typeof(SimulatorFeatures))]
        public bool PilotGuidanceEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pilotGuidanceEnabled;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pilotGuidanceEnabled = value;
            }
        }

        /// <summary>
        /// The pitch value is kept in a field with an unusual name, and it is stored and returned
        /// without any scaling or limits.
        /// </summary>
        [ControlProperty("QTG.PilotInputGuidance.Pitch", "Pitch input required", _hmlcncXe8XNiF3u49xVLyuQ58HD = typeof(SimulatorFeatures))]
        public double PilotGuidancePitch
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._hgi1clkq7g99lwVWjAAUdsar5dD;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._hgi1clkq7g99lwVWjAAUdsar5dD = value;
            }
        }

        [ControlProperty("QTG.PilotInputGuidance.Roll", "Bank input required", _hmlcncXe8XNiF3u49xVLyuQ58HD = typeof(SimulatorFeatures))]
        public double PilotGuidanceRoll
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pilotGuidanceRoll;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pilotGuidanceRoll = value;
            }
        }

        [ControlProperty("QTG.PilotInputGuidance.Yaw", "Rudder pedal input required", _hmlcncXe8XNiF3u49xVLyuQ58HD = typeof(SimulatorFeatures))]
        public double PilotGuidanceYaw
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.pilotGuidanceYaw;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.pilotGuidanceYaw = value;
            }
        }

        /// <summary>
        /// Only a getter is defined, so this key cannot be written through this property. The
        /// getter returns the current weatherMetar field.
        /// </summary>
        [ControlProperty("QTG.setWeather", "Sets FS weather using METAR string", _hmlcncXe8XNiF3u49xVLyuQ58HD = typeof(SimulatorFeatures))]
        public string Weather2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.weatherMetar;
            }
        }

        /// <summary>
        /// This helper and RequestRefresh both only set needsRefresh to true, so calling either one
        /// or both leaves the same state. Neither of them ever clears the flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MarkNeedsRefresh()
        {
            this.needsRefresh = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RequestRefresh()
        {
            this.needsRefresh = true;
        }

        /// <summary>
        /// Get-only. It reports the weatherCleared field as it stands, and reading it does not
        /// reset the field.
        /// </summary>
        [ControlProperty("QTG.clearWeather", "Clears any FS weather", _hmlcncXe8XNiF3u49xVLyuQ58HD = typeof(SimulatorFeatures))]
        public bool ClearWeather
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.weatherCleared;
            }
        }

        [ControlProperty("QTG.disableTQInputs", "Disable TQ inputs when connected to SolriRia", _hmlcncXe8XNiF3u49xVLyuQ58HD = typeof(SimulatorFeatures))]
        public bool DisableTqInputs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.tqInputsDisabled;
            }
        }

        /// <summary>
        /// Write-only. Writing true calls Reposition synchronously, false does nothing, and no
        /// value is kept, so there is nothing to read back.
        /// </summary>
        [ControlProperty("QTG.quickStartEngines", "Enable engine quick start", _hmlcncXe8XNiF3u49xVLyuQ58HD = typeof(SimulatorFeatures))]
        public bool QuickStartEngines
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value)
                {
                    this.Reposition();
                }
            }
        }

        /// <summary>
        /// Get-only. It returns the repositionApply field and has no effect when read.
        /// </summary>
        [ControlProperty("QTG.reposition.Apply", "Set this dataRef to true to call the repositioning command", _hmlcncXe8XNiF3u49xVLyuQ58HD = typeof(SimulatorFeatures))]
        public bool RepositionApply
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.repositionApply;
            }
        }

        /// <summary>
        /// The values take the integers 0 to 4 in declaration order (Day = 0, Current = 4), so
        /// reordering them changes any stored numeric value.
        /// </summary>
        public enum TimePeriodEnum
        {
            Day,
            Night,
            Dusk,
            Dawn,
            Current
        }

        /// <summary>
        /// The members map to LatLon = 0, Attitude = 1 and Altitude = 2 by declaration order.
        /// </summary>
        public enum RepositionMode
        {
            LatLon,
            Attitude,
            Altitude
        }
    }
}
