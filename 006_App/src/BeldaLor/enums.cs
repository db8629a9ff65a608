/*
 * Declares two data contracts: a radio beacon descriptor and a traffic-collision-avoidance
 * snapshot. TCASData sorts traffic into four arrays by alert level (normal, attention, amber, red)
 * next to a resolution value and status flags. Its constructor stores the arrays by reference, so
 * later changes a caller makes to those arrays show up in the snapshot.
 */
using System;
using System.Runtime.Serialization;

namespace BeldaLor
{
    [DataContract(Name = "pmdgBeaconDescriptor")]
    public class BeaconDescriptor
    {
        [DataMember(Name = "channel")]
        public int channel;
        [DataMember(Name = "radio")]
        public RadioIDEnum radio;
        [DataMember(Name = "ident")]
        public string ident;
        [DataMember(Name = "volume")]
        public int volume;
        [DataMember(Name = "reception")]
        public int reception;
        [DataMember(Name = "enabled")]
        public bool enabled;
        /// <summary>
        /// Non-nullable. If it is never set, it holds DateTime.MinValue and is still serialized.
        /// </summary>
        [DataMember(Name = "clockSync")]
        public DateTime clockSync;
        [DataMember(Name = "filterType")]
        public FilterTypeEnum filterType;
    }

    [DataContract(Name = "tcasData")]
    class TCASData
    {
        [DataMember(Name = "ra")]
        public TCASRAEnum ra;

        /// <summary>
        /// Each array may be null or empty. Nothing here checks that an aircraft appears in only
        /// one group.
        /// </summary>
        [DataMember(Name = "normal")]
        public TCASAircraft[] normal;
        [DataMember(Name = "attention")]
        public TCASAircraft[] attention;
        [DataMember(Name = "amber")]
        public TCASAircraft[] amber;
        [DataMember(Name = "red")]
        public TCASAircraft[] red;

        [DataMember(Name = "TAOnly")]
        public bool TAOnly;
        [DataMember(Name = "off")]
        public bool off;
        [DataMember(Name = "fail")]
        public bool fail;
        [DataMember(Name = "test")]
        public bool test;

        /// <summary>
        /// These lack DataMember, so they are not serialized. The constructor leaves them null.
        /// </summary>
        public int? UpperLimit;
        public int? LowerLimit;

        /// <summary>
        /// Assigns every serialized member from its arguments, without validation or copying.
        /// </summary>
        public TCASData(TCASRAEnum resolution, TCASAircraft[] normalTraffic, TCASAircraft[] attentionTraffic, TCASAircraft[] amberTraffic, TCASAircraft[] redTraffic, bool taOnly, bool isOff, bool isFailed, bool isTest)
        {
            this.ra = resolution;
            this.normal = normalTraffic;
            this.attention = attentionTraffic;
            this.amber = amberTraffic;
            this.red = redTraffic;
            this.TAOnly = taOnly;
            this.off = isOff;
            this.fail = isFailed;
            this.test = isTest;
        }

    }
}
