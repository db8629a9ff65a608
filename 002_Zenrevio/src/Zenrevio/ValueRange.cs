/*
 * Parses command text into a ValueRange, taking a unit number from 1 to 3 as the lower bound and
 * an optional parsed value as the upper bound, and returns the text that is left over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Xml.Linq;

namespace ZenreVio
{
    public class ValueRange
    {
        public double? LowerBound;
        public double? UpperBound;

        [Flags]
        public enum ParseOptions
        {
            Default = 0,
            IASOnly = 1,
        }

        public ValueRange()
        {
        }

        public ValueRange(ValueRange other)
        {
            LowerBound = other.LowerBound;
            UpperBound = other.UpperBound;
        }

        static public string ParseText(string text, out ValueRange command, ParseOptions mod = ParseOptions.Default)
        {
			// If AdiruNumberRegex then fails to match, the trimmed normalized text is returned and
			// command has no bounds.
			string normalized = AircraftController.AdiruFaultRegex.Replace(text, "ADIRU $1 FAULT ");
			string remainder =  normalized.Trim();

			command = new ValueRange();
			var match = AircraftController.AdiruNumberRegex.Match(normalized);
			if (match.Success)
			{
				int fl = Convert.ToInt32(match.Groups[1].Value);
				// A unit number outside 1 to 3 returns the original, unnormalized text and leaves
				// both bounds null.
				if (fl < 1 || fl > 3) return text;

				remainder = match.Groups[2].Value;

				command.LowerBound = fl;
				double fs;
				// The five patterns are tried in order, and only the first match is used and cut
				// from the remainder; low forms add 20 and high forms add 50, so a captured 5
				// gives 5, 25 or 55.
				match = AircraftController.SpeedRegex.Match(remainder);
				if (match.Success)
				{
					fs = Convert.ToDouble(match.Groups[1].Value);
					remainder = remainder.Remove(match.Groups[0].Index, match.Groups[0].Length);
				}
				else
				{
					match = AircraftController.LowSpeedRegex.Match(remainder);
					if (match.Success)
					{
						fs = 20 + Convert.ToDouble(match.Groups[1].Value);
						remainder = remainder.Remove(match.Groups[0].Index, match.Groups[0].Length);
					}
					else
					{
						match = AircraftController.LowSpeedRangeRegex.Match(remainder);
						if (match.Success)
						{
							fs = 20 + Convert.ToDouble(match.Groups[1].Value);
							// Range forms also turn any hyphens left in the remainder into spaces.
							remainder = remainder.Remove(match.Groups[0].Index, match.Groups[0].Length).Replace("-", " ");
						}
						else
						{
							match = AircraftController.HighSpeedRegex.Match(remainder);
							if (match.Success)
							{
								fs = 50 + Convert.ToDouble(match.Groups[1].Value);
								remainder = remainder.Remove(match.Groups[0].Index, match.Groups[0].Length);
							}
							else
							{
								match = AircraftController.HighSpeedRangeRegex.Match(remainder);
								if (match.Success)
								{
									fs = 50 + Convert.ToDouble(match.Groups[1].Value);
									remainder = remainder.Remove(match.Groups[0].Index, match.Groups[0].Length).Replace("-", " ");
								}
								else fs = Double.NaN;
							}
						}
					}
				}
				// With IASOnly the parsed value is dropped, and with no match fs is NaN; in both
				// cases UpperBound stays null.
				if (Double.IsNaN(fs)==false && mod != ParseOptions.IASOnly) 
					command.UpperBound = fs;
			}
			return remainder;
		}

        private double ScaleDown(double value) { return value / AircraftController.Instance.UnitDivisor; }
        /// <summary>
        /// Ignores p and tests only LowerBound; a null LowerBound makes both comparisons false, so
        /// the result is false.
        /// </summary>
        public bool IsInRange(double? p = null)
        {
            return LowerBound > 0 && LowerBound <= 3;

        }

        public double Scale(double value)
        {
            return value;

        }

    }
}
