using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Intercom.Core
{
    /// <summary>
    /// Serialized by data contract: a peer must use the same member names, because only members
    /// marked DataMember travel and the parameterless constructor is not run on deserialization.
    /// </summary>
    [DataContract]
    public class IntercomDescription
    {
        int _Id, _Channels, _SampleRate;
        /// <summary>
        /// IntercomDevice is a struct, so an unset Device reads as the default position and capture
        /// type rather than null.
        /// </summary>
        IntercomDevice _Device;
        /// <summary>
        /// Id of intercom description i.e descriptid of corresponding audio capture
        /// </summary>
        [DataMember]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        /// <summary>
        /// Intercom No of channels
        /// </summary>
        [DataMember]
        public int Channels
        {
            get { return _Channels; }
            set { _Channels = value; }
        }
        /// <summary>
        /// Intercom SampleRate
        /// </summary>
        [DataMember]
        public int SampleRate
        {
            get { return _SampleRate; }
            set { _SampleRate = value; }
        }
        /// <summary>
        /// Intercom device
        /// </summary>
        [DataMember]
        public IntercomDevice Device
        {
            get { return _Device; }
            set { _Device = value; }
        }
        /// <summary>
        /// IntercomDescription constructor
        /// </summary>
        public IntercomDescription() { }
        /// <summary>
        /// IntercomDescription constructor
        /// </summary>
        /// int >> id of intercomdecription
        /// <param name="channels">No of channles</param>
        /// <param name="samplerate">SampleRate</param>
        /// <param name="device">intercom device</param>
        public IntercomDescription(int id, int channels, int samplerate, IntercomDevice device)
        {
            Id = id;
            Channels = channels;
            SampleRate = samplerate;
            Device = device;
        }
    }
}
