/*
 * Serializable record for one fix: its name, map item type and position, an optional abeam
 * bearing, and arrays of bearings, distances and radials. RouteData carries these in cduFixData.
 */
using System.Runtime.Serialization;

namespace ObdeTro
{
    [DataContract]
    public class CDUFixData
    {
        [DataMember]
        public string name;
        [DataMember]
        public BeldaLor.MapItem.MapItemType itemType;
        [DataMember]
        public double lat;
        [DataMember]
        public double lon;
        [DataMember]
        public CDUFixBearing? abeam;
        [DataMember]
        public CDUFixBearing[] bearings;
        [DataMember]
        public double[] distances;
        [DataMember]
        public double[] radials;
    }

}
