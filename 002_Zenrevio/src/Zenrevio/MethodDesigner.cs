/*
 * Models one static port that passes through the aircraft's static pressure, altitude and vertical
 * speed, and supplies altitude as a Zentenor429 data word. Its blockage failure, and for flagged
 * ports an ADM failure, exist only when DiskSet.instance.rd is set. On blockage the handler
 * freezes altitude and pressure; after that staticPressure and alt return the frozen values and vs
 * returns 0. The pitot probe paired with this port reads its staticPressure and isBlocked, so a
 * blocked port also changes that probe's airspeed.
 */
using CyvoTor;
using BeldaLor;
using FSUIPC;

namespace ZenreVio
{
    /// <summary>
    /// A Boeing 737-800 static port.
    /// </summary>
    sealed class MethodDesigner : Element
    {
        /// <summary>
        /// Aircraft.
        /// </summary>
        PathTree aircraft;
        /// <summary>
        /// The failure to block a static port.
        /// </summary>
        Failure blockedPort;
        /// <summary>
        /// ADM failure that generates totally random values
        /// </summary>
        Failure ADMFailed;
        /// <summary>
        /// Altitude at the time of blockage.
        /// </summary>
        double lockedAlt;
        /// <summary>
        /// Static pressure frozen at blockage; 0 until a blockage first occurs.
        /// </summary>
        double _lockedPressure;
        public MethodDesigner(string parentVersion, PathTree propStoreLength, bool keywordsMap)
            : base(parentVersion + " " + CyvoTor.Database.Static_Port)
        {
            aircraft = propStoreLength;
            if (DiskSet.instance.rd)
            {
                blockedPort = new Failure(Failures.STATIC_PORT_BLOCKAGE + " " + parentVersion, null, new ATA(new short[] { 34 }), Failures.STATIC_PORT_BLOCKAGE + " " + parentVersion, Failures.STATIC_PORT_BLOCKAGE_DESC, parentVersion, Element.Emergency);
                blockedPort.onFail += new Failure.failureHandler(blockedPort_onFail);
                // The nested check means the ADM failure needs both rd and the flag; the standby
                // port passes false.
                if (keywordsMap)
                {
                    ADMFailed = new Failure(CyvoTor.Failures.ADM_FAILED + " " + parentVersion, null, new ATA(new short[] { 34 }), CyvoTor.Failures.ADM_FAILED + " " + parentVersion, CyvoTor.Failures.ADM_FAILED_DESC, parentVersion, Element.Emergency);
                }
            }
        }
        /// <summary>
        /// Static pressure at port in Pa.
        /// </summary>
        [DebugItem]
        public double staticPressure { 
            get {
                // While blocked, the pressure frozen at blockage is returned, so a paired pitot
                // probe sees a fixed static reference.
                if (!isBlocked)
                    return aircraft.JoinTreeNode;
                else
                    return _lockedPressure;
            } }
        /// <summary>
        /// True if this static port is blocked.
        /// </summary>
        public bool isBlocked {
            get {
                // Without rd no blockage failure is created, so the port never reports blocked.
                if (blockedPort != null)
                    return blockedPort.failed;
                else
                    return false;
            }
        }
        /// <summary>
        /// True if the ADM Failed
        /// </summary>
        public bool admFailed {
            get {
                // A port without an ADM failure always reports false here.
                if (ADMFailed != null)
                    return ADMFailed.failed;
                else
                    return false;
            }
        }
        /// <summary>
        /// Snapshot taken once, at the instant of blockage; lockedAlt feeds alt_zentenor and
        /// _lockedPressure feeds staticPressure.
        /// </summary>
        void blockedPort_onFail() {
            lockedAlt = aircraft.altitude;
            _lockedPressure = aircraft.JoinTreeNode;
        }
        [DebugItem]
        public double zentenor_value
        {
            get { return alt_zentenor.Value; }
        }
        [DebugItem]
        public Zentenor429.DataFlags zentenor_flag
        {
            get { return alt_zentenor.Flag; }
        }
        /// <summary>
        /// What this static port gives.
        /// </summary>
        [DebugItem]
        public double alt {
            get { return alt_zentenor.Value; }
        }
        public BeldaLor.Zentenor429.DataStruct alt_zentenor {
            get {
                // The else belongs to the inner check: in test mode an FW flag gives 0 with FW,
                // and any other flag gives 10000 with FT. This branch is skipped when the element
                // itself has failed.
                if (!this.failed)
                    if (aircraft.navigation.adirs.ADRTestMode.HasValue)
                        if (aircraft.navigation.adirs.ADRTestMode == Zentenor429.DataFlags.FW)
                            return new Zentenor429.DataStruct(0, Zentenor429.DataFlags.FW);
                        else
                            return new Zentenor429.DataStruct(10000, Zentenor429.DataFlags.FT);
                // ADM failure outranks blockage and gives a random 0 to 1000 value flagged FW.
                if (admFailed)
                    return new Zentenor429.DataStruct(PathTree.parentVersion.NextDouble() * 1000, Zentenor429.DataFlags.FW);
                // A blocked port keeps reporting the altitude captured when the blockage began.
                if (isBlocked)
                    return new Zentenor429.DataStruct(lockedAlt);
                return new Zentenor429.DataStruct(aircraft.altitude);
            }
        }
        /// <summary>
        /// VS in mpm.
        /// </summary>
        [DebugItem]
        public double vs {
            get {
                // A blocked port reports 0 vertical speed, matching its frozen altitude.
                if (isBlocked)
                    return 0;
                else
                    return aircraft.verticalSpeed;
            }
        }
    }
}
