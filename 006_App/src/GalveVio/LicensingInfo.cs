/*
 * Holds licensing details as a mode, a feature list and a licensee, for data-contract
 * serialization.
 */
namespace GalveVio
{
    [System.Runtime.Serialization.DataContract]
    public class LicensingInfo
    {
        private string _mode;
        [System.Runtime.Serialization.DataMember]
        public string Mode { get => _mode; set => _mode = value; }

        private string[] _features;
        /// <summary>
        /// The array is kept by reference, so changes made through it show up in this object.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string[] Features { get => _features; set => _features = value; }

        private string _licensee;
        [System.Runtime.Serialization.DataMember]
        public string Licensee { get => _licensee; set => _licensee = value; }
    }
}
