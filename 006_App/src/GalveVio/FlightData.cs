/*
 * Carries a flight's file name, title and description as a data-contract record. Each property
 * reads and writes its own field with no checks, so null or empty strings pass through unchanged.
 */
namespace GalveVio
{
    [System.Runtime.Serialization.DataContract]
    class FlightData
    {
        private string _fileName;
        [System.Runtime.Serialization.DataMember]
        public string FileName
        {
            get => _fileName; set => _fileName = value;
        }        
        private string _title;
        [System.Runtime.Serialization.DataMember]
        public string Title
        {
            get => _title; set => _title = value;
        }        
        private string _description;
        [System.Runtime.Serialization.DataMember]
        public string Description
        {
            get => _description;
            set => _description = value;
        }
    }
}
