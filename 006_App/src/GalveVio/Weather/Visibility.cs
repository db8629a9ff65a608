/*
 * Parses a visibility token into meters, an optional direction suffix and an optional base/depth
 * pair, and writes it back out as text whose form depends on the format mode. ParseVisibility
 * fills the four properties that FormatVisibility reads. Parsing assigns only the fields a token
 * carries, so values from an earlier parse persist when a later token lacks them. CompareTo orders
 * instances by BaseAlt alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using App.Naming;

namespace GalveVio.Weather
{
	[DataContract]
	public class Visibility : IComparable, IWeatherItem
	{
		private int _meters;
		private int? _baseAlt;
		private int? _depth;
		private DirectionalVariationEnum _directionalVariation;

		public enum DirectionalVariationEnum
		{
			None,
			North,
			NorthEast,
			East,
			SouthEast,
			South,
			SouthWest,
			West,
			NorthWest
		}

		/// <summary>
		/// Maps each direction to its suffix text, and parsing looks it up in reverse by value;
		/// None maps to "M", so a trailing "M" parses as None and None formats as "M".
		/// </summary>
		private static readonly Dictionary<DirectionalVariationEnum, string> DirVarToString = new Dictionary<DirectionalVariationEnum, string>()
		{
			{ DirectionalVariationEnum.None, "M" },
			{ DirectionalVariationEnum.North, "N" },
			{ DirectionalVariationEnum.NorthEast, "NE" },
			{ DirectionalVariationEnum.East, "E" },
			{ DirectionalVariationEnum.SouthEast, "SE" },
			{ DirectionalVariationEnum.South, "S" },
			{ DirectionalVariationEnum.SouthWest, "SW" },
			{ DirectionalVariationEnum.West, "W" },
			{ DirectionalVariationEnum.NorthWest, "NW" }
		};

		[DataMember]
		public int Meters
		{
			get => _meters;
			set => _meters = value;
		}

		[DataMember]
		public int? BaseAlt
		{
			get => _baseAlt;
			set => _baseAlt = value;
		}

		[DataMember]
		public int? Depth
		{
			get => _depth;
			set => _depth = value;
		}

		[DataMember]
		public DirectionalVariationEnum DirectionalVariation
		{
			get => _directionalVariation;
			set => _directionalVariation = value;
		}

		/// <summary>
		/// Returns false on any unparsable number or malformed extra section; fields assigned
		/// before the failure keep their new values.
		/// </summary>
		public bool ParseVisibility(string rawtext)
		{
			string[] parts = rawtext.Split('&');

			if (parts[0].EndsWith("SM"))
			{
				// Statute miles, translate to meters
				float miles = 0f;

				parts[0] = parts[0].Substring(0, parts[0].Length - 2);
				if (parts[0].StartsWith("M") || parts[0].StartsWith("<"))
				{
					// "M" or "<" prefixes (below a minimum) are dropped and the stated value is
					// kept, so "M1/4SM" gives 402 m.
					parts[0] = parts[0].Substring(1);

				}
				{
					string fraction = null;
					string whole = null;
					// A space separates a whole part from a fraction: "1 1/2" gives 1 + 0.5 = 1.5
					// miles, and 1609.34 × 1.5 rounds to 2414 m.
					if (parts[0].Contains(" "))
					{
						string[] wholeOrFraction = parts[0].Split();
						whole = wholeOrFraction[0];
						fraction = wholeOrFraction[1];
					}
					else if (parts[0].Contains("/"))
					{
						fraction = parts[0];
					}
					else
					{
						whole = parts[0];
					}

					if (whole != null)
					{
						int milesWhole;
						if (!int.TryParse(whole, out milesWhole))
						{
							return false;
						}
						miles += milesWhole;
					}

					if (fraction != null)
					{
						string[] num_denom = fraction.Split('/');
						int num, denom;
						if (!int.TryParse(num_denom[0], out num) || !int.TryParse(num_denom[1], out denom))
						{
							return false;
						}
						miles += (float)num / (float)denom;
					}
				}
				Meters = (int)Math.Round(1609.34 * (double)miles);
			}
			else if (parts[0].EndsWith("KM"))
			{
				// Kilometers
				if (int.TryParse(parts[0].Substring(0, parts[0].Length - 2), out int km))
				{
					Meters = km;
				}
				else
				{
					return false;
				}
				// The kilometer count is stored first and scaled here, so "15KM" yields 15000.
				Meters *= 1000;
			}
			else
			{
				// Only this branch sets DirectionalVariation; a bare number such as "1200", or any
				// SM or KM form, leaves the previous direction untouched.
				if (parts[0].EndsWith("NDV"))
				{
					// No directional variation
					DirectionalVariation = DirectionalVariationEnum.None;
					parts[0] = parts[0].Substring(0, parts[0].Length - 3);
				}
				else if (parts[0].EndsWith("NE") || parts[0].EndsWith("NW") || parts[0].EndsWith("SW") || parts[0].EndsWith("SE"))
				{
					// Double-character directional variation
					string dir = parts[0].Substring(parts[0].Length - 2);
					if (DirVarToString.ContainsValue(dir))
					{
						DirectionalVariation = DirVarToString.Where(x => x.Value == dir).Select(x => x.Key).First();
					}
					else
					{
						DirectionalVariation = DirectionalVariationEnum.None;
					}
					parts[0] = parts[0].Substring(0, parts[0].Length - 2);
				}
				else if (parts[0].EndsWith("N") || parts[0].EndsWith("W") || parts[0].EndsWith("S") || parts[0].EndsWith("E") || parts[0].EndsWith("M"))
				{
					// Single-character directional variation
					string dir = parts[0].Substring(parts[0].Length - 1);
					if (DirVarToString.ContainsValue(dir))
					{
						DirectionalVariation = DirVarToString.Where(x => x.Value == dir).Select(x => x.Key).First();
					}
					else
					{
						DirectionalVariation = DirectionalVariationEnum.None;
					}
					parts[0] = parts[0].Substring(0, parts[0].Length - 1);
				}

				if (int.TryParse(parts[0], out int meters))
				{
					Meters = meters;
				}
				else
				{
					return false;
				}
			}

			// The token must have exactly three parts, e.g. "4000NE&B0000&D1000" sets BaseAlt 0
			// and Depth 1000; without '&' both keep their previous values.
			if (parts.Length > 1)
			{
				// We have a second part of the visibility for the new structure B####&D#### format
				if (parts.Length != 3 || !parts[1].StartsWith("B") || !parts[2].StartsWith("D"))
				{
					return false;
				}

				if (!int.TryParse(parts[1].Substring(1), out int baseAlt) || !int.TryParse(parts[2].Substring(1), out int depth))
				{
					return false;
				}

				BaseAlt = baseAlt;
				Depth = depth;
			}

			return true;
		}

		string IWeatherItem.Format(FormatMode mode) => FormatVisibility(mode);

		public string FormatVisibility(FormatMode iformat)
		{
			string output;
			// At 10000 m or more the value is cut to whole kilometers, so 15400 writes "15KM",
			// which parses back as 15000.
			if (Meters >= 10000)
			{
				output = (Meters/1000).ToString("00") + "KM";
			}
			else
			{
				output = Meters.ToString("0000");
			}

			if (Meters < 10000)
			{
				// No directional variation if visibility is >= 10km
				if (iformat == FormatMode.FSX)
				{
					// FSX always gets "M" whatever direction is stored.
					output += "M";
				}
				else
				{
					output += DirVarToString[DirectionalVariation];
				}
			}

			if (iformat == FormatMode.FSX)
			{
				return output;
			}

			// The base/depth section is written only when both values are present; e.g. 4000 m,
			// NorthEast, base 0 and depth 1000 give "4000NE&B0000&D1000".
			if (BaseAlt.HasValue)
			{
				if (Depth.HasValue)
				{
					output += string.Format("&B{0:0000}&D{1:0000}", BaseAlt.Value, Depth.Value);
				}
			}

			return output;
		}

		public int CompareTo(object obj)
		{
			Visibility vis = (Visibility) obj;

			// Meters and direction play no part; an instance without BaseAlt sorts before any that
			// has one, signalled by the extreme int values, and two without one compare equal.
			if (!BaseAlt.HasValue && !vis.BaseAlt.HasValue)
			{
				return 0;
			}
			if (!BaseAlt.HasValue)
			{
				return int.MinValue;
			}
			if (!vis.BaseAlt.HasValue)
			{
				return int.MaxValue;
			}

			return BaseAlt.Value.CompareTo(vis.BaseAlt.Value);
		}
	}
}
