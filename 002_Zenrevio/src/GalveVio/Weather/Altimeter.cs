/*
 * Parses and formats an altimeter group written as Q followed by exactly four digits, with no sign
 * or spaces. IsValid checks the text and, only on success, stores its value in Millibar, which
 * starts at 1013.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace GalveVio.Weather
{
    [DataContract]
    public class Altimeter : IStringCodec
    {
        public bool IsValid(string name)
        {
            int value;
            if (name == null || name.Length != 5 || name[0] != 'Q'
                || !int.TryParse(name.Substring(1), NumberStyles.None, CultureInfo.InvariantCulture, out value))
            {
                return false;
            }
            Millibar = value;
            return true;
        }

        public string Format(IFormatOptions options)
        {
            // Pads to four digits, so 998 formats as "Q0998".
            return string.Format(CultureInfo.InvariantCulture, "Q{0:0000}", Millibar);
        }
        [DataMember]
        public int Millibar
        {
            get;
            set;
        } = 1013;
    }
}
