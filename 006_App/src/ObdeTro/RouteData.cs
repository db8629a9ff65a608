/*
 * Serializable route snapshot: runways, the active, modified and intercept route items, the active
 * leg, the fix data records and the modified intercept course values.
 */
using System.Runtime.Serialization;

namespace ObdeTro
{
    [DataContract]
    public class RouteData
    {
        [DataMember]
        public BeldaLor.MapRunway[] runways;
        [DataMember]
        public BeldaLor.RouteItem[] actRoute;
        [DataMember]
        public BeldaLor.RouteItem[] modRoute;
        [DataMember]
        public BeldaLor.RouteItem[] interceptRoute;
        [DataMember]
        public BeldaLor.RouteItem activeLeg;
        [DataMember]
        public CDUFixData[] cduFixData;
        [DataMember]
        public double[] modInterceptCourse;
    }

}
