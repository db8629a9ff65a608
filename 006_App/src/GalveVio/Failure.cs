/*
 * Describes failures and the conditions tied to them as serializable records. A Failure becomes an
 * App.Naming.ArmedFailure through ToRecord, and a FailureCondition can recompute its seconds from
 * its target time.
 */
using System;

namespace GalveVio
{
    [System.Runtime.Serialization.DataContract]
    class FailureCondition
    {
        [System.Runtime.Serialization.DataMember]
        public ThresholdTypeEnum altitudeThreshold;   
        [System.Runtime.Serialization.DataMember]
        public int? altitude;        
        [System.Runtime.Serialization.DataMember]
        public int? speed;        
        /// <summary>
        /// UpdateSecondsRemaining measures this time against local DateTime.Now.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public DateTime? time;        
        [System.Runtime.Serialization.DataMember]
        public int? seconds;

        public enum ThresholdTypeEnum { Below, Above }

        /// <summary>
        /// The int cast truncates toward zero, so 90.7 seconds ahead gives 90, and 2.5 seconds past
        /// gives -2. When time is null, seconds keeps its previous value.
        /// </summary>
        internal void UpdateSecondsRemaining()
        {
            if(time != null)
                seconds = (int)time.Value.Subtract(DateTime.Now).TotalSeconds;
        }
    }

    [System.Runtime.Serialization.DataContract]
    class Failure
    {

        [System.Runtime.Serialization.DataMember]
        public string id;

        private string _name;
        [System.Runtime.Serialization.DataMember]
        public string name { get => _name; set => _name = value; }

        private string _description;
        [System.Runtime.Serialization.DataMember]
        public string description { get => _description; set => _description = value; }

        private string _domain;
        [System.Runtime.Serialization.DataMember]
        public string domain { get => _domain; set => _domain = value; }

        private string _groupName;
        [System.Runtime.Serialization.DataMember]
        public string groupName { get => _groupName; set => _groupName = value; }

        private string _groupMember;
        [System.Runtime.Serialization.DataMember]
        public string groupMember { get => _groupMember; set => _groupMember = value; }

        /// <summary>
        /// extraInfo has no DataMember attribute, so it stays out of the data contract and is never
        /// serialized with the rest.
        /// </summary>
        internal App.Naming.SdkConnection extraInfo;

        /// <summary>
        /// Hands the whole Failure to ArmedFailure.Arm and returns whatever record that produces.
        /// </summary>
        public App.Naming.ArmedFailure ToRecord()
        {
            return App.Naming.ArmedFailure.Arm( this);
        }
    }
}
