using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace ObdeTro
{
    [DataContract]
    public class Cloud
    {
        [DataMember]
        public double lat;
        [DataMember]
        public double lon;
        [DataMember]
        public int UpperAlt;
        [DataMember]
        public int LowerAlt;
        [DataMember]
        public byte Coverage;
        [DataMember]
        public byte Turbulence;
        [DataMember]
        public byte PrecipType;
        [DataMember]
        public byte PrecipRate;
        [DataMember]
        public byte Type;
        /// <summary>
        /// pattern has no DataMember and is not carried across serialization.
        /// </summary>
        public float[,] pattern;
        public int seed()
        {
            // The plain sum of fields means clouds with different values but the same total count
            // as equal and share one hash.
            return UpperAlt + LowerAlt + Coverage + Turbulence + PrecipType + PrecipRate + Type;
        }
        public override int GetHashCode()
        {
            return seed();
        }
        public override bool Equals(object obj)
        {
            // Throws when obj is a non-null object of another type, because the as cast gives
            // null.
            return obj != null && (obj as Cloud).seed() == seed();
        }
        public int layers
        {
            get
            {
                return BeldaLor.XPlaneClienLink.cloudRenderer.textureCount(Type);
            }
        }
        public int hash(int tilt, int gain, double lat, double lon, double alt)
        {
            // unchecked lets the multiply and sums wrap around instead of throwing; lat and lon
            // enter in 1/32 degree steps and alt in steps of 100.
            return unchecked(seed() * 1023 + tilt + gain + (int)(lat * 32.0) + (int)(lon * 32.0) + (int) (alt / 100));
        }
    }
}
