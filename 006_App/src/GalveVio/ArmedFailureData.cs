/*
 * Serializable record of one armed failure with public fields: an id, the failures as strings, a
 * triggered flag and the arming condition, each marked as a data member.
 */
namespace GalveVio
{
    [global::System.Runtime.Serialization.DataContractAttribute()]
    internal class ArmedFailureData
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int id;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] failures;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool triggered;

        [System.Runtime.Serialization.DataMemberAttribute()]
        public GalveVio.FailureCondition condition;
    }
}
