/*
 * Defines data contracts for DataContractSerializer: a reposition target of latitude, longitude
 * and true heading, a reposition state that adds altitude, magnetic heading, pitch, bank, Ias and
 * an on-ground flag, and licensing details, with only DataMember properties serialized.
 */
namespace GalveVio
{
    using System.Runtime.Serialization;

    [DataContract]
    public class RepositionLatLonHeadingData
    {
        [DataMember] public double Latitude { get; set; }

        [DataMember] public double Longitude { get; set; }

        [DataMember] public double HeadingTrue { get; set; }

        public RepositionLatLonHeadingData()
        {
        }

        /// <summary>
        /// Sets all three members in one call; the parameterless constructor leaves each at 0.
        /// </summary>
        public RepositionLatLonHeadingData(double latitude, double longitude, double headingTrue)
        {
            Latitude = latitude;
            Longitude = longitude;
            HeadingTrue = headingTrue;
        }
    }

    [DataContract]
    public class RepositionData
    {
        [DataMember] public double Latitude { get; set; }

        [DataMember] public double Longitude { get; set; }

        [DataMember] public double Altitude { get; set; }

        [DataMember] public double HeadingMagnetic { get; set; }

        [DataMember] public double Pitch { get; set; }

        [DataMember] public double Bank { get; set; }

        [DataMember] public double Ias { get; set; }

        [DataMember] public bool OnGround { get; set; }

        public RepositionData()
        {
        }
    }

    [DataContract]
    public class LicensingInfo
    {
        /// <summary>
        /// Mode, Features and Licensee stay null until assigned, since no constructor sets them.
        /// </summary>
        [DataMember] public string Mode { get; set; }

        [DataMember] public string[] Features { get; set; }

        [DataMember] public string Licensee { get; set; }
    }
}
