/*
 * Serializable struct for one display entry: the main text, an optional upper text and an id. A
 * default instance has all three strings null.
 */
using System.Runtime.Serialization;

namespace ObdeTro
{
    [System.Runtime.Serialization.DataContractAttribute()]
    struct displayOption
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string displayString;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string upperString;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string id;

        /// <summary>
        /// Chains with upperString null. id is the last argument in both constructors, so adding
        /// upperString shifts id to third place.
        /// </summary>
        public displayOption(string displayString, string id) : this(displayString, null, id)
        {
        }

        public displayOption(string displayString, string upperString, string id)
        {
            this.displayString = displayString;
            this.id = id;
            this.upperString = upperString;
        }
    }
}
