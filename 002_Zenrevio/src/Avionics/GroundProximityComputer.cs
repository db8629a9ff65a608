/*
 * Runs as a scheduled ground-proximity activity that exposes flight readings for display and
 * tracks alert, inhibit and phase state. Most readings are thin getters over
 * AircraftController.Instance, and the four alert flags ask the shared static AlertSet whether a
 * type is in its list. Phase, inhibit states, alerts, last message, aircraft and selected runway
 * are static, so every instance reads and writes the same values. The constructor stores the
 * aircraft variants and builds a DatabaseConfig only for the Enhanced variant.
 */
using BeldaLor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using AlteLin;

namespace Avionics
{
    public partial class GroundProximityComputer : ScheduledActivity
    {
        public static FlightPhase CurrentPhase = FlightPhase.NONE;

        /// <summary>
        /// RunwayId returns the airport's Icao code and RunwayName returns the runway's Id. Both
        /// throw if their backing field is still null.
        /// </summary>
        private class RunwayContext
        {
            private Airport _airport;
            private Airport.RunwayData _runway;
            public string RunwayId => _airport.Icao;
            public string RunwayName => _runway.Id;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Reset()
            {
            }
        }

        /// <summary>
        /// Keeps the two calibration tables passed to its constructor. AlertLevel orders none,
        /// caution and warning as 0, 1 and 2.
        /// </summary>
        private class TerrainEvaluator
        {
            private CalibrationTable _primaryTable;
            private CalibrationTable _secondaryTable;

            public TerrainEvaluator(CalibrationTable primaryTable, CalibrationTable secondaryTable)
            {
                _primaryTable = primaryTable;
                _secondaryTable = secondaryTable;
            }

            public enum AlertLevel
            {
                none,
                caution,
                warning
            }
        }

        public class AlertSet
        {
            /// <summary>
            /// The list is readonly, so ClearAlerts empties it in place rather than replacing it.
            /// Lookups use List.Contains, which is a linear scan.
            /// </summary>
            private readonly List<AlertType> _activeAlerts = new List<AlertType>();

            public enum AlertType
            {
                Tfc,
                Rfcf,
                terrainAheadCaution,
                terrainAheadWarning,
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool IsAlertActive(AlertSet.AlertType type) => _activeAlerts.Contains(type);

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void ClearAlerts() => _activeAlerts.Clear();
        }

        public class DefaultSettings
        {
        }

        public enum FlightPhase
        {
            NONE,
            GA,
            TAKEOFF,
            LANDING
        }

        public enum InhibitFunction
        {
            terrain,
            flaps,
            gear,
            runway,
            glideSlope
        }

        public enum AircraftVariant
        {
            Enhanced,
            B737
        }

        /// <summary>
        /// Every InhibitFunction member is seeded as false, so indexing by any defined value finds
        /// an entry unless one is removed. Because the table is static, an inhibit set through one
        /// instance applies to all of them.
        /// </summary>
        private static Dictionary<InhibitFunction, bool> _inhibitStates = new Dictionary<InhibitFunction, bool>
            {
                { InhibitFunction.terrain, false },
                { InhibitFunction.flaps, false },
                { InhibitFunction.gear, false },
                { InhibitFunction.runway, false },
                { InhibitFunction.glideSlope, false }
            };

        /// <summary>
        /// This one static set backs the four alert properties of every instance.
        /// </summary>
        public static AlertSet Alerts = new AlertSet();

        public Action StateChanged;
        public bool Inhibited;
        public DatabaseConfig Configuration;

        private double[] _samples;

        /// <summary>
        /// Forwards to a static DatabaseConfig member, so reading it does not go through the
        /// Configuration instance.
        /// </summary>
        public static string PartNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => DatabaseConfig.PartNumber;
        }

        public static string SerialNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => DatabaseConfig.SerialNumber;
        }

        public static string FirmwareVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => DatabaseConfig.FirmwareVersion;
        }

        private IEnumerable<MapRunway> _nearbyRunways;

        public static Airport CurrentAircraft;
        public static MapRunway SelectedRunway;
        private static string _lastMessage;

        private VerticalProfile _verticalProfile;

        /// <summary>
        /// Each of these readings is fetched from AircraftController.Instance on every access, with
        /// no caching or conversion here. For example, RadarAltitude returns Current2 and
        /// VerticalSpeed returns Scale.
        /// </summary>
        [DisplayText]
        public bool IsRadarAltitudeValid { [MethodImpl(MethodImplOptions.NoInlining)] get => AircraftController.Instance.IsOpen2; }

        [DisplayText]
        public double RadarAltitude { [MethodImpl(MethodImplOptions.NoInlining)] get => AircraftController.Instance.Current2; }

        [DisplayText]
        public double VerticalSpeed { [MethodImpl(MethodImplOptions.NoInlining)] get => AircraftController.Instance.Scale; }

        [DisplayText]
        public double TerrainClearance { [MethodImpl(MethodImplOptions.NoInlining)] get => AircraftController.Instance.Span; }

        [DisplayText]
        public double DescentRate { [MethodImpl(MethodImplOptions.NoInlining)] get => AircraftController.Instance.Step; }

        [DisplayText]
        public double GlideSlopeDeviation { [MethodImpl(MethodImplOptions.NoInlining)] get => AircraftController.Instance.Gain; }

        [DisplayText]
        public double BarometricAltitude { [MethodImpl(MethodImplOptions.NoInlining)] get => AircraftController.Instance.Radius; }

        private double LowerBound { [MethodImpl(MethodImplOptions.NoInlining)] get => AircraftController.Instance.Lower; }

        private double UpperBound { [MethodImpl(MethodImplOptions.NoInlining)] get => AircraftController.Instance.Upper; }

        private double AircraftWeight { [MethodImpl(MethodImplOptions.NoInlining)] get => AircraftController.Instance.Weight; }

        /// <summary>
        /// Reports the inherited IsComplete flag, so its value follows whatever the base activity
        /// sets.
        /// </summary>
        [DisplayText]
        public bool IsOnGround { [MethodImpl(MethodImplOptions.NoInlining)] get => IsComplete; }

        [DisplayText]
        public bool TfcAlertActive { [MethodImpl(MethodImplOptions.NoInlining)] get => Alerts.IsAlertActive(AlertSet.AlertType.Tfc); }

        [DisplayText]
        public bool RfcfAlertActive { [MethodImpl(MethodImplOptions.NoInlining)] get => Alerts.IsAlertActive(AlertSet.AlertType.Rfcf); }

        [DisplayText]
        public bool TerrainAheadCautionActive { [MethodImpl(MethodImplOptions.NoInlining)] get => Alerts.IsAlertActive(AlertSet.AlertType.terrainAheadCaution); }

        [DisplayText]
        public bool TerrainAheadWarningActive { [MethodImpl(MethodImplOptions.NoInlining)] get => Alerts.IsAlertActive(AlertSet.AlertType.terrainAheadWarning); }

        /// <summary>
        /// This is an instance flag kept apart from both Inhibited and the static inhibit table;
        /// nothing here links them.
        /// </summary>
        public bool Suppressed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _suppressed;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _suppressed = value;
        }

        private bool _suppressed;

        private AircraftVariant[] _variants;

        [DisplayText]
        public static string LastMessage { [MethodImpl(MethodImplOptions.NoInlining)] get => _lastMessage; [MethodImpl(MethodImplOptions.NoInlining)] set => _lastMessage = value; }

        /// <summary>
        /// Registers with the base under the name GPWC and passes the fixed arguments through
        /// unchanged. With no variants, params yields an empty array, Contains returns false and
        /// Configuration stays null. An explicit null array makes Contains throw
        /// ArgumentNullException.
        /// </summary>
        public GroundProximityComputer(Element[] elements, GlobalEntityId entityId, params AircraftVariant[] variants) : base(elements, "GPWC", entityId, new CyvoTor.ATA(new short[] { 34 }), 2, null, 1.3f)
        {
            _variants = variants;

            // Only the Enhanced variant loads the database. For example, variants {B737} leave
            // Configuration null, while {Enhanced, B737} create it.
            if (variants.Contains(AircraftVariant.Enhanced))
                Configuration = new DatabaseConfig();
        }
    }
}
