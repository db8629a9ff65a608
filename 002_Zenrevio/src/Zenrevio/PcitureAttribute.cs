using BeldaLor;
using CyvoTor;
using FSUIPC;

namespace ZenreVio {
    /// <summary>
    /// TAT probe.
    /// </summary>
    internal sealed class PcitureAttribute : Element {
        PathTree aircraft;
        /// <summary>
        /// TAT probe failed.
        /// </summary>
        public Failure TATFailed;
        /// <summary>
        /// aspirated TAT installed.
        /// </summary>
        [DebugItem]
        bool isAspirated;
        /// <summary>
        /// The element name is used as given, with no type suffix appended. The failure's title is
        /// likewise shared by all instances.
        /// </summary>
        public PcitureAttribute(string parentVersion, PathTree propStoreLength, bool keywordsMap)
            : base(parentVersion) {
            aircraft = propStoreLength;
            isAspirated = keywordsMap;
            TATFailed = new Failure(CyvoTor.Failures.TAT_PROBE_FAULT, null, new ATA(new short[] { 34 }), CyvoTor.Failures.TAT_PROBE_FAULT, CyvoTor.Failures.TAT_PROBE_FAULT, parentVersion, Element.Emergency);
        }
        /// <summary>
        /// Total air temperature in °C.
        /// </summary>
        public double tat {
            get {
                // A failed probe reads 0 °C. That is indistinguishable from a genuine 0 °C
                // reading.
                if (TATFailed==null || !TATFailed.failed)
                    return aircraft.CheckEditor;
                else
                    return 0;
            }
        }
        /// <summary>
        /// Outside air temperatutre in °C.
        /// </summary>
        public double oat {
            get {
                // OAT shares the TAT failure, so one fault zeroes both temperatures.
                if (TATFailed==null || !TATFailed.failed)
                    return aircraft.InsertDisk;
                else
                    return 0;
            }
        }
    }
}
