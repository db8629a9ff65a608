/*
 * Data-contract classes that define a serialized shape: BitePages groups an array of BitePage
 * entries under an id. Each BitePage carries a title, a list of subsystem names and an array of
 * displayOption rows.
 */
using System.Runtime.Serialization;

namespace ObdeTro
{
    [System.Runtime.Serialization.DataContractAttribute()]
    class BitePages
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BitePage[] pages;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string id;
    }

    [System.Runtime.Serialization.DataContractAttribute()]
    class BitePage
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string title;
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] activeSubsystems;
        /// <summary>
        /// The members are not marked IsRequired, so a missing array deserializes as null rather
        /// than as an empty array.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public displayOption[] data;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string id;
    }
}
