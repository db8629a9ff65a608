namespace GalveVio.Weather {
    using System;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.Text.RegularExpressions;

    [DataContract]
    public class RVR : IStringCodec {
        [DataMember]
        public int? Range { get; set; }
        [DataMember]
        public int? Min { get; set; }
        [DataMember]
        public int? Max { get; set; }

        [DataMember]
        public string Runway { get; set; }

        /// <summary>
        /// Set when the group had no FT suffix, so its values are in metres.
        /// </summary>
        [DataMember]
        public bool Metres { get; set; }

        public bool IsValid(string c) {
            // A single range, with an optional < or > prefix and an optional FT suffix; the prefix
            // is not kept.
            Regex r0000i = new Regex(@"^R(?<runway>[0-9]{2}[LRC]?)/[<>]?(?<rangemin>[0-9]{4})(?<ft>FT)?(?:/?[UDN])?$")
            ;
            // A varying range with no end anchor, so trailing text such as a tendency letter is
            // still accepted.
            Regex r0300i = new Regex(@"^R(?<runway>[0-9]{2}[LRC]?)/[<>]?(?<rangemin>[0-9]{4})V[<>]?(?<rangemax>[0-9]{4})(?<ft>FT)?");

            Match m = r0000i.Match(c);
            if (m.Success) {
                Runway = m.Groups["runway"].Value;

                Range = int.Parse(m.Groups["rangemin"].Value);
                Metres = !m.Groups["ft"].Success;

                return true;
            }

            m = r0300i.Match(c);
            if (m.Success) {
                Runway = m.Groups["runway"].Value;

                Min = int.Parse(m.Groups["rangemin"].Value);
                Max = int.Parse(m.Groups["rangemax"].Value);
                Metres = !m.Groups["ft"].Success;

                return true;
            }

            return false;
        }

        public string Format(IFormatOptions c) {
            string res;

            res = Runway == null ? "" : Runway + " ";

            // A group with no single Range is written as a From/To range, and the unit is given as
            // m for a group read without the FT suffix, else ft.
            string unit = Metres ? " m" : " ft";
            res += Range != null ? Range + unit : "From " + Min + " to " + Max + unit;

            return res;
        }
    }
}
