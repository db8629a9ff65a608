/*
 * Serializable record of one navigation leg: previous and current coordinates, course, distances,
 * a bearing, altitude, turn direction and anticipation, a fly-over flag, a second coordinate pair
 * and an optional BeldaLor.HoldingOp. It computes nothing. The constructor copies its sixteen
 * arguments into public fields, and Equals compares them value by value.
 */
using System;
using System.Runtime.Serialization;

namespace ObdeTro
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class LNAVLeg
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string trackCode;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double prevLat;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double prevLon;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double lat;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double lon;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public float course;

        /// <summary>
        /// Nullable, so a missing value is kept apart from zero. Equals treats two nulls as equal
        /// and a null as unequal to any number.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float? turnAnticipation;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool flyOver;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public float navdist;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float navbear;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float distance;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int alt;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string turnDirection;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double navLat;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double navLon;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public BeldaLor.HoldingOp holdingOp;

        /// <summary>
        /// trackCode is not part of the comparison, so two legs that differ only in code compare
        /// equal. Floating-point fields use exact ==, so values reached by different arithmetic can
        /// compare unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            LNAVLeg other = obj as LNAVLeg;
            // The as cast makes null, and any object that is not an LNAVLeg, return false instead
            // of throwing.
            if (other == null) return false;
            // holdingOp counts as equal when both sides are null. Otherwise HoldingOp.Equals
            // decides, and it is called only when this leg's holdingOp is non-null.
            return other.course == course && other.navdist == navdist && other.navbear == navbear &&
                other.distance == distance && other.alt == alt && other.turnDirection == turnDirection &&
                other.lat == lat && other.lon == lon && other.prevLat == prevLat && other.prevLon == prevLon &&
                other.navLat == navLat && other.navLon == navLon && other.navdist == navdist &&
                other.turnAnticipation == turnAnticipation && other.flyOver == flyOver &&
                (holdingOp == null ? other.holdingOp == null : holdingOp.Equals(other.holdingOp));
        }

        /// <summary>
        /// The parameter interceptBear is stored in navbear. The last three arguments come in the
        /// order turnAnticipation, flyOver, holdingOp, so positional callers must follow this order
        /// rather than the field order.
        /// </summary>
        public LNAVLeg(string trackCode, double prevLat, double prevLon, double lat, double lon, float course, float navdist, float interceptBear, float distance, int alt, string turnDirection, double navLat, double navLon, float? turnAnticipation, bool flyOver, BeldaLor.HoldingOp holdingOp)
        {
            this.trackCode = trackCode;
            this.prevLat = prevLat;
            this.prevLon = prevLon;
            this.lat = lat;
            this.lon = lon;
            this.course = course;
            this.navdist = navdist;
            this.navbear = interceptBear;
            this.distance = distance;
            this.alt = alt;
            this.turnDirection = turnDirection;
            this.navLat = navLat;
            this.navLon = navLon;
            this.turnAnticipation = turnAnticipation;
            this.holdingOp = holdingOp;
            this.flyOver = flyOver;
        }
    }
}
