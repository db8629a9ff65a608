/*
 * Serializable record of public fields with no behavior of its own. Nothing in the class ties
 * fields to each other, so for example climbing and descending can both be true at once.
 */
using System.Runtime.Serialization;

namespace ObdeTro
{
    [System.Runtime.Serialization.DataContractAttribute()]
    class VNAVOP
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int speed;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool speedInMach;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int alt;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int cruiseAlt;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int reductionHeight;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool climbing;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool descending;

        /// <summary>
        /// miles and descendPathAngle are nullable, so "not set" stays distinct from zero and is
        /// written out as null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float? miles;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double vnavPathMilesAdd;

        /// <summary>
        /// vnavTargetLat and vnavTargetLon form one coordinate pair and should be assigned
        /// together.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double vnavTargetLat;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double vnavTargetLon;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public float? descendPathAngle;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool levelOff;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool earlyDescent;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool cruiseDescent;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool inApproach;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool idleDescendLeg;
    }
}
