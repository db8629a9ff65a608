using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace GalveVio
{
    /// <summary>
    /// Only members marked DataMember cross the service boundary; the backing fields are not
    /// serialized themselves. Both items are typed object, so any concrete type sent must be known
    /// to the serializer.
    /// </summary>
    [DataContract]
    public class SdkTuple
    {
        private object item1;

        private object item2;

        [DataMember]
        public object Item1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.item1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.item1 = value;
            }
        }

        [DataMember]
        public object Item2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.item2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.item2 = value;
            }
        }

        /// <summary>
        /// Goes through the property setters rather than the fields, so any logic added to a setter
        /// also runs on construction.
        /// </summary>
        public SdkTuple(object item1, object item2)
        {
            this.Item1 = item1;
            this.Item2 = item2;
        }
    }
}
