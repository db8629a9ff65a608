using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Intercom.Core
{
    /// <summary>
    ///  Represents the intercom device 
    /// </summary>
    [DataContract]
    public partial struct IntercomDevice : IEquatable<IntercomDevice>
    {
        IntercomPosition _Position;
        IntercomCaptureType _Type;
        /// <summary>
        /// Intercom position
        /// </summary>
        [DataMember]
        public IntercomPosition Position
        {
            get { return _Position; }
            set { _Position = value; }
        }
        /// <summary>
        /// Intercom capture type
        /// </summary>
        [DataMember]
        public IntercomCaptureType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        /// <summary>
        /// IntercomDevice constructor
        /// </summary>
        /// <param name="position">type of IntercomPosition</param>
        /// <param name="type">type of IntercomCaptureType</param>
        public IntercomDevice(IntercomPosition position, IntercomCaptureType type)
        {
            this.Position = position;
            this.Type = type;
        }
        /// <summary>
        /// == method
        /// </summary>
        /// <param name="lhs"></param>
        /// <param name="rhs"></param>
        /// <returns></returns>
        public static bool OpEquality(IntercomDevice lhs, IntercomDevice rhs)
        {
            return lhs.Equals(rhs);
        }
    }
}
