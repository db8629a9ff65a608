/*
 * Defines the serializable fields shared by wind layers: direction, speed in knots, gusts, a
 * variation range, and turbulence and shear grades, plus a type string each subclass fixes through
 * the protected constructor.
 */
using System.Runtime.Serialization;
using FlightSimInterop;

namespace GalveVio.Weather
{
    [DataContract]
    internal abstract partial class Wind : IValidatable
    {
        /// <summary>
        /// Each value is its letter's ASCII code, so casting to char gives that letter.
        /// </summary>
        public enum TurbulenceEnum : byte
        {
            None = (byte)'N',
            Light = (byte)'L',
            Moderate = (byte)'M',
            Heavy = (byte)'H',
            Severe = (byte)'S'
        }

        public enum ShearSeverityEnum : byte
        {
            Gradual = (byte)'G',
            Moderate = (byte)'M',
            Steep = (byte)'S',
            Instantaneous = (byte)'I'
        }

        /// <summary>
        /// Starts at 0, not null.
        /// </summary>
        [DataMember]
        public int? Direction { get; set; } = 0;

        [DataMember]
        public int SpeedKts { get; set; }

        [DataMember]
        public int? Gusting { get; set; }

        [DataMember]
        public int Extention { get; set; }

        [DataMember]
        public int? VarMin { get; set; }

        [DataMember]
        public int? VarMax { get; set; }

        [DataMember]
        public TurbulenceEnum Turbulence { get; set; } = TurbulenceEnum.None;

        [DataMember]
        public ShearSeverityEnum ShearSeverity { get; set; } = ShearSeverityEnum.Gradual;

        /// <summary>
        /// Read-only after construction and lacks DataMember, so serialization leaves it out.
        /// </summary>
        readonly string type;

        protected Wind(string t)
        {
            type = t;
        }
    }
}
