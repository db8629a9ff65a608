/*
 * Serializable weather payloads. A cloud report at a position holds cloud items and a prerendered
 * intensity raster. The raster carries its bytes, dimensions, scale, heading and the position it
 * was rendered for.
 */
using BeldaLor;
using System.Runtime.Serialization;

namespace ObdeTro
{
    [DataContract]
    public class PrerenderedCloudIntensity
    {
        [DataMember]
        public byte[] data;
        [DataMember]
        public ushort sync;
        [DataMember]
        public int width;
        [DataMember]
        public int height;
        [DataMember]
        public double trueHeading;
        [DataMember]
        public float pixelsPerMile;
        [DataMember]
        public double lat;
        [DataMember]
        public double lon;
    }

    [DataContract]
    public class CloudReport
    {
        [DataMember]
        public double lat;
        [DataMember]
        public double lon;
        [DataMember]
        public PrerenderedCloudIntensity prerenderedCloudIntensity;
        [DataMember]
        public Cloud[] clouds;
    }
}
