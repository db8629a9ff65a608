using System.ServiceModel;
using System.Runtime.Serialization;


namespace ZenreVio.Shared.Remoting
{
    #region FMC Data

    /// <summary>
    /// One FMC display item sent over the WCF contract; only the three DataMember fields are
    /// serialised.
    /// </summary>
    [DataContract]
    class FMCDataEntry
    {
        [DataMember]
        public string name;
        [DataMember]
        public string value;
        [DataMember]
        public FMCColorEnum color;

        public FMCDataEntry(string n, string v, FMCColorEnum c=FMCColorEnum.White)
        {
            name = n;
            value = v;
            color = c;
        }
        /// <summary>
        /// Single-argument form stores the text as value and leaves name null, always in white.
        /// </summary>
        public FMCDataEntry(string n)
        {
            name = null;
            value = n;
            color = FMCColorEnum.White;
        }
    };
    #endregion
}
