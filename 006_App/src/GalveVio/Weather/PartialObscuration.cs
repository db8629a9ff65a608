/*
 * Reads a single partial-obscuration sky token, keeping only its cover code, and writes it back
 * with an unknown height.
 */
using System;
using System.Runtime.Serialization;
using App.Naming;

namespace GalveVio.Weather
{
    [DataContract()]
    public class PartialObscuration : IWeatherItem
    {
        private string _Type;
        [DataMember()]
        private string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        public bool Parse(string line)
        {

            // Accepts exactly six characters: FEW, SCT or BKN followed by "000" or "///". For
            // example, "SCT000" stores SCT, and Format returns "SCT///".
            if (line.Length != 6)
                return false;

            if (!line.EndsWith("000") && !line.EndsWith("///"))
                return false;

            if (!line.StartsWith("FEW") && !line.StartsWith("SCT") && !line.StartsWith("BKN"))
                return false;

            Type = line.Substring(0, 3);

            return true;
        }

        public string Format(FormatMode unit)
        {
            
            return Type + "///";
        }

    }
}
