/*
 * Serializable anchor for an approach path: a point, its altitude, true course, glide path angle
 * and a glideslope-inhibit flag, all set only through the constructor.
 */
using System;
using System.Runtime.Serialization;

namespace ObdeTro
{
    [DataContract]
    public class IANData
    {
        public IANData(double lat, double lon, double gpa, double trueCourse, double runwayAlt, String runwayID, String approachName, bool inhibitGlideslope)
        {
            this.anchorLat = lat;
            this.anchorLon = lon;
            this.gpa = gpa;
            this.trueCourse = trueCourse;
            this.runwayID = runwayID;
            this.approachName = approachName;
            this.alt = runwayAlt;
            this.inhibitGlideslope = inhibitGlideslope;
        }

        [DataMember]
        public double anchorLat;

        [DataMember]
        public double anchorLon;

        [DataMember]
        public double alt;

        [DataMember]
        public double trueCourse;

        [DataMember]
        public double gpa;

        [DataMember]
        public bool inhibitGlideslope;

        /// <summary>
        /// runwayID and approachName carry no DataMember, so the data contract serializer leaves
        /// them out of the serialized form.
        /// </summary>
        public String runwayID;

        public String approachName;
    }

}
