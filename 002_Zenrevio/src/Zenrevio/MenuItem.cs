/*
 * Models one pitot probe that reads pressures and density from the shared aircraft and outputs
 * indicated airspeed as a Zentenor429 data word. Each failure exists only under its own condition,
 * and a null failure is treated as never failed. The onFail handlers snapshot aircraft values when
 * a failure triggers, and the getters return those snapshots while it stays active. ias_zentenor
 * chooses its output in order: ADR test mode, ADM failure, blockage of this probe or its paired
 * static port, unreliable-airspeed ramp, then live airspeed.
 */
using System;

using BeldaLor;
using CyvoTor;
using FSUIPC;

namespace ZenreVio {
    /// <summary>
    /// A 737 pitot tube.
    /// </summary>
    internal sealed class PitotTube : Element {
        Failure airspeedUnreliable;
        Failure blockedPort;
        Failure ADMFailed;
        PathTree aircraft;
        MethodDesigner staticPort;
        bool _heated;
        /// <summary>
        /// These locked values are written only by blockedPort_onFail and stay 0 until a blockage
        /// first occurs.
        /// </summary>
        double _lockedDensity;
        double _lockedDynamicPressure;
        double _lockedStaticPressure;
        double _lockedSpeed;
        /// <summary>
        /// Airspeed captured when the disagree failure fired; it is the starting point of the decay
        /// in calcUnrlAirspeed.
        /// </summary>
        public double failedAirspeed;
        /// <summary>
        /// Floor that the unreliable airspeed decays to and then holds.
        /// </summary>
        double target;
        DateTime failTime;
        /// <summary>
        /// Decay rate in kt per second, drawn once per failure.
        /// </summary>
        double ramp;
        public PitotTube(string parentVersion, PathTree propStoreLength, bool keywordsMap, MethodDesigner dataAvailable)
            : base(parentVersion + " " + CyvoTor.Database.Pitot_Tube) {
            aircraft = propStoreLength;
            staticPort = dataAvailable;
            // The airspeed disagree failure is created only when
            // DatabaseHelper.keywordsCount.isEnabled; otherwise airspeedUnreliable stays null.
            if (DatabaseHelper.keywordsCount.isEnabled)
            {
                airspeedUnreliable = new Failure(CyvoTor.Failures.AIRSPEED_DISAGREE + " " + parentVersion, null, new ATA(new short[] { 34 }), CyvoTor.Failures.AIRSPEED_DISAGREE + " " + parentVersion, CyvoTor.Failures.AIRSPEED_DISAGREE_DESC, parentVersion, Element.Emergency);
                airspeedUnreliable.onFail += new Failure.failureHandler(airspeedUnreliable_onFail);
            }
            if (DiskSet.instance.rd)
            {
                blockedPort = new Failure(CyvoTor.Failures.PITOT_BLOCKAGE + " " + parentVersion, null, new ATA(new short[] { 34 }), CyvoTor.Failures.PITOT_BLOCKAGE + " " + parentVersion, CyvoTor.Failures.PITOT_BLOCKAGE_DESC, parentVersion, Element.Emergency);
                blockedPort.onFail += new Failure.failureHandler(blockedPort_onFail);
            }
            // The ADM failure needs both rd and the constructor flag, which is false for the
            // standby probe.
            if(DiskSet.instance.rd && keywordsMap)
            {
                ADMFailed = new Failure(CyvoTor.Failures.ADM_FAILED + " " + parentVersion, null, new ATA(new short[] { 34 }), CyvoTor.Failures.ADM_FAILED + " " + parentVersion, CyvoTor.Failures.ADM_FAILED_DESC, parentVersion, Element.Emergency);
            }
        }
        [DebugItem]
        public double dynamicPressure {
            get {
                // While blocked, the value frozen at blockage time is returned instead of the live
                // one.
                if (!isBlocked)
                    return aircraft.CloseMenuItem;
                else
                    return _lockedDynamicPressure;
            }
        }
        [DebugItem]
        public double staticPressure {
            get {
                if (!isBlocked)
                    return aircraft.JoinTreeNode;
                else
                    return _lockedStaticPressure;
            }
        }
        [DebugItem]
        public double totalPressure {
            get { return this.dynamicPressure + this.staticPressure; }
        }
        [DebugItem]
        public double density {
            get {
                if (!isBlocked)
                    return aircraft.EnableMenuItem;
                else
                    return _lockedDensity;
            }
        }
        [DebugItem]
        public bool heated {
            get { return _heated; }
            set { _heated = value; }
        }
        [DebugItem]
        public bool isBlocked {
            get {
                // Without the rd setting no blockage failure exists, so the probe can never report
                // blocked.
                if (blockedPort != null)
                    return blockedPort.failed;
                else
                    return false;
            }
        }

        /// <summary>
        /// Captures values once, at the instant of blockage; later aircraft changes no longer reach
        /// the locked getters.
        /// </summary>
        void blockedPort_onFail() {
            _lockedStaticPressure = aircraft.JoinTreeNode;
            _lockedDynamicPressure = aircraft.CloseMenuItem;
            _lockedDensity = aircraft.EnableMenuItem;
            _lockedSpeed = aircraft.airspeed;
        }
        void airspeedUnreliable_onFail() {
            failedAirspeed = aircraft.airspeed;
            // The factor falls in [0.2, 0.9); for 250 kt and a draw of 0.5 it is 0.55, giving a
            // target of 137.5 kt.
            target = failedAirspeed * ((PathTree.parentVersion.NextDouble() * 0.7) + 0.2);
            // Keeps the target at least 10 kt below the failure speed. This only applies under 100
            // kt: at 50 kt a factor of 0.83 gives 41.5, which is clamped to 40.
            if ((failedAirspeed - 10d) < target)
                target = failedAirspeed - 10;
            failTime = DateTime.Now;
            ramp = PathTree.parentVersion.NextDouble() * 12 + 0.5; //12.5 kt/s to 0.5kt/s
        }
        double calcUnrlAirspeed() {
            // Linear decay plus up to 0.5 kt of noise; for example 250 kt, ramp 5 and 10 s elapsed
            // gives about 200 kt.
            double speed = failedAirspeed - (ramp * DateTime.Now.Subtract(failTime).TotalSeconds) - (PathTree.parentVersion.NextDouble() / 2);
            // The clamp stops the decay at the target, so the reading settles there instead of
            // going toward zero.
            if (speed < target)
                speed = target;

            // Jitter in [0,1) is added after the clamp, so the output can sit up to 1 kt above the
            // target.
            return speed + PathTree.parentVersion.NextDouble();
        }
        /// <summary>
        /// assume only if in standard atmosphere.
        /// </summary>
        [DebugItem]
        public double calculatedAirspeed {
            // The differential pressure uses the paired static port's pressure, not this probe's
            // own staticPressure, and the density is fixed at the sea-level standard value.
            get { return aircraft.CleanComponent(this.totalPressure - this.staticPort.staticPressure, 1.225); }
        }
        /// <summary>
        /// Calculated airspeed when in other atmosphere than 1.225.
        /// </summary>
        [DebugItem]
        public double calculatedTrueAirspeed {
            // Same as calculatedAirspeed but with this probe's density, which is frozen at
            // blockage time while blocked.
            get { return aircraft.CleanComponent(this.totalPressure - this.staticPort.staticPressure, density); }
        }
        /// <summary>
        /// for debug item
        /// </summary>
        [DebugItem]
        public double tas {
            get { return aircraft.ProcessAssistant; }
        }
        [DebugItem]
        public double ias {
            get { return ias_zentenor.Value; }
        }
        [DebugItem]
        public double zentenor_value {
            get { return ias_zentenor.Value; }
        }
        [DebugItem]
        public Zentenor429.DataFlags zentenor_flag {
            get { return ias_zentenor.Flag; }
        }
        /// <summary>
        /// Indicated airspeed in kts
        /// </summary>
        public BeldaLor.Zentenor429.DataStruct ias_zentenor {
            get {
                // The else belongs to the inner check: in test mode an FW flag yields 0 with FW,
                // and any other flag yields 450 with FT. Test mode is skipped when the element
                // itself has failed.
                if (!this.failed)
                    if (aircraft.navigation.adirs.ADRTestMode.HasValue)
                        if (aircraft.navigation.adirs.ADRTestMode == Zentenor429.DataFlags.FW)
                            return new Zentenor429.DataStruct(0, Zentenor429.DataFlags.FW);
                        else
                            return new Zentenor429.DataStruct(450, Zentenor429.DataFlags.FT);
                // An ADM failure outranks blockage and gives a random 0 to 100 value flagged FW.
                if (ADMFailed != null)
                    if (ADMFailed.failed)
                        return new Zentenor429.DataStruct(PathTree.parentVersion.NextDouble() * 100, Zentenor429.DataFlags.FW);
                // A blockage on either side makes the output follow the pressures through
                // calculatedAirspeed, so a frozen pressure makes airspeed drift as the other
                // pressure changes.
                if (isBlocked || staticPort.isBlocked)
                    return new Zentenor429.DataStruct(calculatedAirspeed);
                if (airspeedUnreliable != null)
                    if (airspeedUnreliable.failed)
                        return new Zentenor429.DataStruct(calcUnrlAirspeed());
                // With no failures active the aircraft's airspeed is passed straight through.
                return new Zentenor429.DataStruct(aircraft.airspeed);
            }
        }
    }
}
