/*
 * Serializable data-contract record for one FMC data entry, holding a name, a value and a display
 * colour. White is used when no colour is given.
 */
using System.ServiceModel;
using System.Runtime.Serialization;


namespace ZenreVio.Shared.Remoting
{
    #region FMC Data

    [DataContract]
    class FMCDataEntry
    {
        [DataMember]
        public string name;
        [DataMember]
        public string value;
        [DataMember]
        public FMCColorEnum color;

        public FMCDataEntry(string name, string value, FMCColorEnum color=FMCColorEnum.White)
        {
            this.name = name;
            this.value = value;
            this.color = color;
        }
        /// <summary>
        /// Value-only entry: the name is left null and the colour is fixed to White.
        /// </summary>
        public FMCDataEntry(string value)
        {
            name = null;
            this.value = value;
            color = FMCColorEnum.White;
        }
    };
    #endregion
}
