/*
 * Parses and formats one runway visual range group in feet. It holds either a single Range or a
 * Min/Max pair for one runway, and Format writes Range when set and the pair otherwise.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using App.Naming;

namespace GalveVio.Weather
{
    [DataContract()]
    public class RVR : IWeatherItem
    {
        private System.Nullable<int> _Range;
        [DataMember()]
        public System.Nullable<int> Range
        {
            get { return _Range; }
            set { _Range = value; }
        }

        private System.Nullable<int> _Min;
        [DataMember()]
        public System.Nullable<int> Min
        {
            get { return _Min; }
            set { _Min = value; }
        }

        private System.Nullable<int> _Max;
        [DataMember()]
        public System.Nullable<int> Max
        {
            get { return _Max; }
            set { _Max = value; }
        }

        private string _Runway;
        [DataMember()]
        public string Runway
        {
            get { return _Runway; }
            set { _Runway = value; }
        }

        public bool Parse(string line)
        {
            var splitRunwayInformation = line.Split(new char[] { '/' });
            // The token must start with R, contain exactly one '/', and end with FT.
            // "R24/1200V1800FT" passes, giving Min 1200 and Max 1800, while a value without FT is
            // rejected.
            if (!line.StartsWith("R") || splitRunwayInformation.Length != 2 || !line.EndsWith("FT"))
                return false;

            // Dropping the last two characters removes FT. The runway is everything between R and
            // the slash, such as "24", or "24L" for "R24L/...".
            splitRunwayInformation[1] = splitRunwayInformation[1].Substring(0, splitRunwayInformation[1].Length - 2);
            Runway = splitRunwayInformation[0].Substring(1);
            if (splitRunwayInformation[1].Contains("V"))
            {
                int runwayMin, runwayMax;
                string[] minMax = splitRunwayInformation[1].Split(new char[] { 'V' });
                if (!int.TryParse(minMax[0], out runwayMin) || !int.TryParse(minMax[1], out runwayMax))
                    return false;

                Min = runwayMin;
                Max = runwayMax;
            }
            else
            {
                // A leading P or M is discarded, so "R06/P6000FT" stores 6000 and is written back
                // as "R06/6000FT" without the prefix.
                if (splitRunwayInformation[1].StartsWith("P") || splitRunwayInformation[1].StartsWith("M"))
                    splitRunwayInformation[1] = splitRunwayInformation[1].Substring(1);

                int range;
                if (!int.TryParse(splitRunwayInformation[1], out range))
                    return false;

                Range = range;
            }

            return true;
        }

        public string Format(FormatMode unit)
        {
            string line = "R" + Runway + "/";
            if (Range != null)
                line += string.Format("{0:0000}", Range.Value);
            else
            {
                line += string.Format("{0:0000}V{1:0000}", Min.Value, Max.Value);
            }

            line += "FT";
            return line;
        }
    }
}
