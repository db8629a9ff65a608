/*
 * Defines two DataContract types for serialization. OutputReport gathers output values in
 * dictionaries keyed either by HardwareAddress or by BeldaLor.GlobalEntityId. RemoteHardwareUpdate
 * carries one driver-tagged value change for a global id.
 */
using CyvoTor;
using AlteLin;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.Serialization;

namespace CyvoTor
{
    [DataContract]
    public class OutputReport
    {
        /// <summary>
        /// These field initializers run only for reports created with new. DataContractSerializer
        /// skips them when deserializing, so a received report's dictionaries come from the
        /// serialized data.
        /// </summary>
        [DataMember]
        public Dictionary<HardwareAddress, double> numerical = new Dictionary<HardwareAddress, double>();
        [DataMember]
        public Dictionary<HardwareAddress, int[]> indicators = new Dictionary<HardwareAddress, int[]>();
        [DataMember]
        public Dictionary<HardwareAddress, bool> gate = new Dictionary<HardwareAddress, bool>();
        [DataMember]
        public Dictionary<BeldaLor.GlobalEntityId, bool> globalGates = new Dictionary<BeldaLor.GlobalEntityId, bool>();
        [DataMember]
        public Dictionary<BeldaLor.GlobalEntityId, double> globalNumerical = new Dictionary<BeldaLor.GlobalEntityId, double>();
        [DataMember]
        public Dictionary<BeldaLor.GlobalEntityId, double> globalGauge = new Dictionary<BeldaLor.GlobalEntityId, double>();
        [DataMember]
        public Dictionary<BeldaLor.GlobalEntityId, bool[]> globalGaugePower = new Dictionary<BeldaLor.GlobalEntityId, bool[]>();
        [DataMember]
        public Dictionary<BeldaLor.GlobalEntityId, IndicatorState> globalIndicators = new Dictionary<BeldaLor.GlobalEntityId, IndicatorState>();

        public OutputReport()
        {

        }
    }

    [DataContract]
    public class RemoteHardwareUpdate
    {
        [DataMember]
        public BeldaLor.GlobalEntityId Id;
        /// <summary>
        /// Nullable, so an update can carry an id and a driver with no value.
        /// </summary>
        [DataMember]
        public int? newValue;
        [DataMember]
        public string driver;

        /// <summary>
        /// No parameterless constructor is needed, because DataContractSerializer creates instances
        /// without calling one.
        /// </summary>
        public RemoteHardwareUpdate(string driver, BeldaLor.GlobalEntityId id, int? newValue)
        {
            this.driver = driver;
            this.Id = id;
            this.newValue = newValue;
        }
    }

}
