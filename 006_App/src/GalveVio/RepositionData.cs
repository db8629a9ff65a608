/*
 * Two public serializable position records. RepositionLatLonHeadingData holds latitude, longitude
 * and a true heading. RepositionData adds altitude, a magnetic heading, pitch, bank, Ias and an
 * on-ground flag. Neither validates nor converts its values.
 */
namespace GalveVio
{
    [System.Runtime.Serialization.DataContract]
    public class RepositionLatLonHeadingData
    {
        /// <summary>
        /// This constructor lets callers and serializers build an empty record and set each value
        /// afterwards. All three values start at zero.
        /// </summary>
        public RepositionLatLonHeadingData() { }
        /// <summary>
        /// The arguments map by position, lat then lon then hdg, so passing longitude first
        /// silently swaps the coordinates.
        /// </summary>
        public RepositionLatLonHeadingData(double lat, double lon, double hdg)
        {
            Latitude = lat;
            Longitude = lon;
            HeadingTrue = hdg;
        }

        private double _latitude;
        [System.Runtime.Serialization.DataMember]
        public double Latitude { get => _latitude; set => _latitude = value; }

        private double _longitude;
        [System.Runtime.Serialization.DataMember]
        public double Longitude { get => _longitude; set => _longitude = value; }

        private double _headingTrue;
        [System.Runtime.Serialization.DataMember]
        public double HeadingTrue { get => _headingTrue; set => _headingTrue = value; }

    }

    /// <summary>
    /// With no declared constructor, only the implicit parameterless one exists. Every number
    /// starts at 0 and OnGround at false until it is set.
    /// </summary>
    [System.Runtime.Serialization.DataContract]
    public class RepositionData
    {
        private double _latitude;
        [System.Runtime.Serialization.DataMember]
        public double Latitude { get => _latitude; set => _latitude = value; }

        private double _longitude;
        [System.Runtime.Serialization.DataMember]
        public double Longitude { get => _longitude; set => _longitude = value; }

        private double _altitude;
        [System.Runtime.Serialization.DataMember]
        public double Altitude { get => _altitude; set => _altitude = value; }

        /// <summary>
        /// The value is stored as given. Nothing here converts between this magnetic heading and
        /// HeadingTrue above.
        /// </summary>
        private double _headingMagnetic;
        [System.Runtime.Serialization.DataMember]
        public double HeadingMagnetic { get => _headingMagnetic; set => _headingMagnetic = value; }

        private double _pitch;
        [System.Runtime.Serialization.DataMember]
        public double Pitch { get => _pitch; set => _pitch = value; }

        private double _bank;
        [System.Runtime.Serialization.DataMember]
        public double Bank { get => _bank; set => _bank = value; }

        private double _ias;
        [System.Runtime.Serialization.DataMember]
        public double Ias { get => _ias; set => _ias = value; }

        private bool _onGround;
        [System.Runtime.Serialization.DataMember]
        public bool OnGround { get => _onGround; set => _onGround = value; }
    }
}
