/*
 * Describes one dataref for data contract serialization: its name, a text description, whether it
 * can be read or written, and its data type and unit as strings. Every property simply reads or
 * writes its private field.
 */
namespace GalveVio
{
    /// <summary>
    /// Only the DataMember-marked properties are serialized; the fields travel through them, each
    /// named after its property.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute()]
    public class DataRefDescription
    {
        private string name;
        private string description;
        private bool canRead;
        private bool canWrite;
        private string dataType;
        private string dataUnit;

        /// <summary>
        /// Name of the dataref.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name
        {
            get
            {
                return this.name;
            }
            // Any string is accepted, null included, and nothing checks it against a known
            // dataref.
            set
            {
                this.name = value;
            }
        }
        
        /// <summary>
        /// Description of the dataref.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }
        
        /// <summary>
        /// If the dataref value can be retrieved.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanRead
        {
            get
            {
                return this.canRead;
            }
            // CanRead and CanWrite are only flags here; this class enforces neither, so both may
            // be false.
            set
            {
                this.canRead = value;
            }
        }
        
        /// <summary>
        /// If the dataref value can be set.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanWrite
        {
            get
            {
                return this.canWrite;
            }
            set
            {
                this.canWrite = value;
            }
        }
        
        /// <summary>
        /// The dataref data type.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DataType
        {
            get
            {
                return this.dataType;
            }
            // Type and unit are free-form strings rather than enums, so no set of allowed values
            // is checked.
            set
            {
                this.dataType = value;
            }
        }
        
        /// <summary>
        /// The dataref unit.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DataUnit
        {
            get
            {
                return this.dataUnit;
            }
            set
            {
                this.dataUnit = value;
            }
        }
    }
}
