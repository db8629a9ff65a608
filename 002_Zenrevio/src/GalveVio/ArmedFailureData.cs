/*
 * Serializable record of an armed failure, holding its id, its failures as strings, a triggered
 * flag and its condition.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.ServiceModel;

namespace GalveVio
{
    [DataContract()]
    class ArmedFailureData
    {
        [DataMember]
        public Int32 id;
        [DataMember]
        public string[] failures;
        [DataMember]
        public Boolean triggered;
        [DataMember]
        public FailureCondition condition;
    }
}
