/*
 * A data-contract struct carrying a bearing and an end latitude and longitude, all three
 * serialized as double DataMember fields.
 */
using System.Runtime.Serialization;
using Intercom.Core;

namespace ObdeTro
{
    [DataContract]
    public struct CDUFixBearing
    {
        [DataMember]
        public double bearing;

        [DataMember]
        public double endLat;

        [DataMember]
        public double endLon;
    }
}
