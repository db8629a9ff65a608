/*
 * Parses and formats a wind token made of a direction, a speed with an optional gust and a unit,
 * an optional '&' section carrying an extension plus turbulence and shear letters, and a separate
 * variation range. ParseWind and ParseVarRange fill the properties that FormatWind reads back. A
 * type check against WindsAloft picks the section letter, "A" for that subclass and "D" otherwise,
 * for both parsing and output.
 */
using System;
using System.Runtime.Serialization;
using App.Naming;

namespace GalveVio.Weather
{
	[DataContract]
	public abstract class Wind : IWeatherItem
	{
		/// <summary>
		/// Both enums store the byte of a code letter, so casting to char writes the letter, and
		/// Enum.IsDefined on a parsed byte accepts only these letters.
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
		/// Null means a variable direction, written as "VRB"; a new instance starts at 0.
		/// </summary>
		private int? _direction = 0;
		private int _speedKts;
		private int? _gusting;
		private int _extension;
		private int? _varMin;
		private int? _varMax;
		private TurbulenceEnum _turbulence = TurbulenceEnum.None;
		private ShearSeverityEnum _shearSeverity = ShearSeverityEnum.Gradual;

		[DataMember]
		public int? Direction
		{
			get => _direction;
			set => _direction = value;
		}

		[DataMember]
		public int SpeedKts
		{
			get => _speedKts;
			set => _speedKts = value;
		}

		[DataMember]
		public int? Gusting
		{
			get => _gusting;
			set => _gusting = value;
		}

		[DataMember]
		public int Extension
		{
			get => _extension;
			set => _extension = value;
		}

		[DataMember]
		public int? VarMin
		{
			get => _varMin;
			set => _varMin = value;
		}

		[DataMember]
		public int? VarMax
		{
			get => _varMax;
			set => _varMax = value;
		}

		[DataMember]
		public TurbulenceEnum Turbulence
		{
			get => _turbulence;
			set => _turbulence = value;
		}

		[DataMember]
		public ShearSeverityEnum ShearSeverity
		{
			get => _shearSeverity;
			set => _shearSeverity = value;
		}

		/// <summary>
		/// Returns false on a malformed token; fields set before the failure keep their values, and
		/// Gusting is not cleared when the token has no gust.
		/// </summary>
		public virtual bool ParseWind(string rawtext)
		{
			if (rawtext.StartsWith("/"))
			{
				// Missing wind data
				rawtext = "00000KT";
			}

			string[] parts = rawtext.Split('&');

			if (parts[0].Length < 3)
			{
				return false;
			}

			if (parts[0].Substring(0, 3) == "VRB")
			{
				Direction = null;
			}
			else if (!int.TryParse(parts[0].Substring(0, 3), out int winddir))
			{
				return false;
			}
			else
			{
				Direction = winddir;
			}
			parts[0] = parts[0].Substring(3);

			// The multiplier rescales KMH and MPS speeds onto the KT scale after parsing, e.g.
			// "10020MPS" gives 20 × 1.94384 ≈ 38.9, stored as 39.
			float multiplier = 1f;

			if (parts[0].EndsWith("KT"))
			{
				parts[0] = parts[0].Substring(0, parts[0].Length - 2);
			}
			else if (parts[0].EndsWith("KMH"))
			{
				multiplier = 0.539957f;
				parts[0] = parts[0].Substring(0, parts[0].Length - 3);
			}
			else if (parts[0].EndsWith("MPS"))
			{
				multiplier = 1.94384f;
				parts[0] = parts[0].Substring(0, parts[0].Length - 3);
			}
			else
			{
				return false;
			}

			// 'G' splits the speed from the gust: "27015G25KT" gives direction 270, speed 15 and
			// gust 25.
			string[] speedComponents = parts[0].Split('G');
			if (int.TryParse(speedComponents[0], out int speedKts))
			{
				SpeedKts = speedKts;
			}
			else
			{
				return false;
			}
			if (speedComponents.Length > 1)
			{
				// Gusting component
				if (!int.TryParse(speedComponents[1], out int gusting))
				{
					return false;
				}
				// Gusting is converted with the same unit multiplier as SpeedKts.
				Gusting = (int)Math.Round(gusting * multiplier);
			}

			SpeedKts = (int)Math.Round(SpeedKts * multiplier);

			string windsAloft = (this is WindsAloft) ? "A" : "D";

			if (parts.Length > 1)
			{
				// Whether the wind is 'A' or 'D', all other parts of the parse are identical.
				if (!parts[1].StartsWith(windsAloft))
				{
					return false;
				}

				// The extension is the text between the leading letter and the last two
				// characters, which hold the turbulence and shear codes: "D0300LG" gives 300,
				// Light and Gradual.
				if (int.TryParse(parts[1].Substring(1, parts[1].Length - 3), out int extension))
				{
					Extension = extension;
				}
				else
				{
					return false;
				}

				byte turb = (byte)parts[1][parts[1].Length - 2];

				if (!Enum.IsDefined(typeof(TurbulenceEnum), turb))
				{
					return false;
				}

				byte shear = (byte)parts[1][parts[1].Length - 1];

				if (!Enum.IsDefined(typeof(ShearSeverityEnum), shear))
				{
					return false;
				}

				Turbulence = (TurbulenceEnum)turb;
				ShearSeverity = (ShearSeverityEnum)shear;
			}

			return true;
		}

		/// <summary>
		/// Reads a "240V300" range into VarMin 240 and VarMax 300; any other shape returns false
		/// and changes neither.
		/// </summary>
		internal bool ParseVarRange(string rawtext)
		{
			string[] components = rawtext.Split('V');

			if (components.Length != 2)
			{
				return false;
			}

			if (!int.TryParse(components[0], out int varMin) || !int.TryParse(components[1], out int varMax))
			{
				return false;
			}

			VarMin = varMin;
			VarMax = varMax;

			return true;
		}

		private string ExportBasicWind()
		{
			string gustingComponent = string.Format("{0:00}", SpeedKts);

			if (Gusting.HasValue)
			{
				if (Gusting.Value > 0)
				{
					gustingComponent += string.Format("G{0:00}", Gusting.Value);
				}
			}

			// Speed takes at least two digits and direction three, and a zero gust is dropped, so
			// a null direction with speed 5 gives "VRB05KT".
			return (Direction.HasValue ? string.Format("{0:000}", Direction.Value) : "VRB") + gustingComponent + "KT";
		}

		string IWeatherItem.Format(FormatMode mode) => FormatWind(mode);

		public string FormatWind(FormatMode iformat)
		{
			string windsAloft = (this is WindsAloft) ? "A" : "D";
			// The variation range is appended only when both ends are set, after any '&' section,
			// with a leading space.
			string variation = (VarMin.HasValue && VarMax.HasValue) ? string.Format(" {0:000}V{1:000}", VarMin.Value, VarMax.Value) : "";

			if (iformat == FormatMode.FSX)
			{
				return ExportBasicWind() + variation;
			}
			else if (iformat == FormatMode.FSExtended)
			{
				// FSExtended divides Extension by 3.28084 and rounds, so 3000 is written as 0914;
				// other non-FSX modes write Extension unchanged.
				return ExportBasicWind() + string.Format("&{0}{1:0000}{2}{3}",
					windsAloft,
					(int)Math.Round(Extension / 3.28084),
					(char)Turbulence,
					(char)ShearSeverity) + variation;
			}
			else
			{
				return ExportBasicWind() + string.Format("&{0}{1:0000}{2}{3}",
					windsAloft,
					Extension,
					(char)Turbulence,
					(char)ShearSeverity) + variation;
			}
		}
	}
}
