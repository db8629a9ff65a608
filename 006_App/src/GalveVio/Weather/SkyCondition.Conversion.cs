/*
 * Converts a sky condition layer between its compact text form and its properties, and to and from
 * a surface Condition. Parse and Format share one layout: a six-character layer token, optionally
 * followed by '&' and a 13-character detail segment. The two dictionaries give the letter codes in
 * both directions. ApplyCondition and ToCondition translate precipitation severity and type, and
 * CompareTo orders layers by altitude.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Naming;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

namespace GalveVio.Weather
{
	public partial class SkyCondition : IComparable
	{
		#region Static Fields

		/// <summary>
		/// Three-letter coverage codes, used for tokens that start with a letter and by Format when
		/// Condition is Auto.
		/// </summary>
		private static readonly Dictionary<CoverageEnum, string> mappingsBnf = new Dictionary<CoverageEnum, string>
		{
			{ CoverageEnum.Clear,     "CLR" },
			{ CoverageEnum.Few,       "FEW" },
			{ CoverageEnum.Scattered, "SCT" },
			{ CoverageEnum.Broken,    "BKN" },
			{ CoverageEnum.Overcast,  "OVC" },
		};

		/// <summary>
		/// Two-letter cloud codes, with no entry for Auto. Parse finds the enum member by scanning
		/// for the value, which is unique in this table.
		/// </summary>
		private static readonly Dictionary<SkyConditionEnum, string> mappings = new Dictionary<SkyConditionEnum, string>
		{
			{ SkyConditionEnum.Cirrus,       "CI" },
			{ SkyConditionEnum.Cirro_Stratus,  "CS" },
			{ SkyConditionEnum.Cirro_Cumulus,  "CC" },
			{ SkyConditionEnum.Alto_Stratus,  "AS" },
			{ SkyConditionEnum.Alto_Cumulus,  "AC" },
			{ SkyConditionEnum.Strato_Cumulus, "SC" },
			{ SkyConditionEnum.Nimbo_Stratus, "NS" },
			{ SkyConditionEnum.Stratus,       "ST" },
			{ SkyConditionEnum.Cumulus,       "CU" },
			{ SkyConditionEnum.Cumulo_Nimbus, "CB" },
		};

		#endregion //Static Fields

		#region Public Methods

		/// <summary>
		/// A severity outside the three listed leaves Precipitation unchanged, while any condition
		/// type outside the listed groups sets PrecipitationType to None.
		/// </summary>
		public void ApplyCondition(Condition condition)
		{
			//convert severity
			switch (condition.Severity)
			{
				case GalveVio.Weather.Condition.ConditionSeverityEnum.Light:
					Precipitation = PrecipitationEnum.Light;
					break;
				case GalveVio.Weather.Condition.ConditionSeverityEnum.Moderate:
					Precipitation = PrecipitationEnum.Moderate;
					break;
				case GalveVio.Weather.Condition.ConditionSeverityEnum.Severe:
					Precipitation = PrecipitationEnum.Dense;
					break;
			}
			//convert type
			switch (condition.ConditionInfo)
			{
				case GalveVio.Weather.Condition.ConditionEnum.Ice_Crystals:
				case GalveVio.Weather.Condition.ConditionEnum.Ice_Pellets:
				case GalveVio.Weather.Condition.ConditionEnum.Hail:
					PrecipitationType = PrecipitationTypeEnum.Hail;
					break;
				case GalveVio.Weather.Condition.ConditionEnum.Drizzle:
				case GalveVio.Weather.Condition.ConditionEnum.Rain:
				case GalveVio.Weather.Condition.ConditionEnum.Spray:
					PrecipitationType = PrecipitationTypeEnum.Rain;
					break;
				case GalveVio.Weather.Condition.ConditionEnum.Snow:
				case GalveVio.Weather.Condition.ConditionEnum.Snow_Grains:
				case GalveVio.Weather.Condition.ConditionEnum.Snow_Pellets:
					PrecipitationType = PrecipitationTypeEnum.Snow;
					break;
				default:
					PrecipitationType = PrecipitationTypeEnum.None;
					break;
			}
		}

		/// <summary>
		/// Fields are assigned as each check passes, so on false the ones set before the failing
		/// check keep their new values.
		/// </summary>
		public bool Parse(string str)
		{
			string code;
			var srlz = str.Split('&');
			// The token is either an octet digit plus a cloud code or a three-letter coverage
			// code, followed by three altitude digits in hundreds.
			if (srlz[0].Length != 6)
				return false;
			var coverage = srlz[0].Substring(0, 1);

			//couverture & type
			if (int.TryParse(coverage, out var parsed))
			{
				CoverageOctets = parsed;
				// Octet bands are 0 Clear, 1-2 Few, 3-4 Scattered, 5-7 Broken, and 8 or 9
				// Overcast, so "4CU025" gives 4 octets, Scattered, Cumulus and altitude 2500.
				if (parsed == 0)
					Coverage = CoverageEnum.Clear;
				else if (parsed < 3)
					Coverage = CoverageEnum.Few;
				else if (parsed < 5)
					Coverage = CoverageEnum.Scattered;
				else if (parsed < 8)
					Coverage = CoverageEnum.Broken;
				else
					Coverage = CoverageEnum.Overcast;

				code = srlz[0].Substring(1, 2);
				if (!mappings.ContainsValue(code))
					return false;

				Condition = mappings.Where(m => m.Value == code).Select(m => m.Key).First();
			}
			else
			{
				// This branch sets neither CoverageOctets nor Condition, so a new instance stays
				// Auto and Format writes the coverage code back.
				code = srlz[0].Substring(0, 3);
				if (!mappingsBnf.ContainsValue(code))
					return false;

				Coverage = (CoverageEnum)mappingsBnf.Where(m => m.Value == code).Select(m => m.Key).First();
			}

			//altitude
			if (int.TryParse(srlz[0].Substring(3), out var rep))
				Altitude = rep;
			else
				return false;

			Altitude *= 100;

			//specific cloud type
			if (srlz.Length <= 1)
				return true;
			// The detail layout is the cloud code at 0-1, positions 2-4 skipped, then single
			// characters for cloud top, turbulence, precipitation and its type, three base digits
			// in hundreds, and icing at 12. Each single character must be a defined value of its
			// letter-coded enum.
			if (srlz[1].Length != 13)
				return false;

			code = srlz[1].Substring(0, 2);
			if (!mappings.ContainsValue(code))
				return false;

			SpecificCondition = (SkyConditionEnum)mappings.Where(m => m.Value == code).Select(m => m.Key).First();

			//specific cloud structure
			if (!Enum.IsDefined(typeof(CloudTopEnum), (byte)srlz[1][5]))
				return false;
			CloudTop = (CloudTopEnum)(byte)srlz[1][5];

			if (!Enum.IsDefined(typeof(TurbulenceEnum), (byte)srlz[1][6]))
				return false;
			Turbulence = (TurbulenceEnum)(byte)srlz[1][6];

			//specific precipitation structure
			if (!Enum.IsDefined(typeof(PrecipitationEnum), (byte)srlz[1][7]))
				return false;
			Precipitation = (PrecipitationEnum)(byte)srlz[1][7];

			if (!Enum.IsDefined(typeof(PrecipitationTypeEnum), (byte)srlz[1][8]))
				return false;
			PrecipitationType = (PrecipitationTypeEnum)(byte)srlz[1][8];

			if (!int.TryParse(srlz[1].Substring(9, 3), out var parsed2))
				return false;
			PrecipitationBase = parsed2 * 100;

			if (!Enum.IsDefined(typeof(IcingEnum), (byte)srlz[1][12]))
				return false;
			Icing = (IcingEnum)(byte)srlz[1][12];

			return true;
		}

		/// <summary>
		/// Byte mode stops after the layer token, and the detail segment is added only when
		/// SpecificCondition is set.
		/// </summary>
		public string Format(FormatMode storage)
		{
			var retValue = Condition != SkyConditionEnum.Auto ?
				CoverageOctets.ToString() + mappings[Condition] :
				mappingsBnf[Coverage];
			if (retValue.Length == 2)
				retValue = Coverage + retValue;

			// Integer division drops the remainder, so 2550 is written as "025".
			retValue += $"{Altitude / 100:000}";
			if (storage == FormatMode.Byte)
				return retValue;

			var precip = PrecipitationBase ?? 0;
			precip /= 100;

			// With SpecificCondition Cumulus and the other defaults this gives "&CU000FNLN000N",
			// which is 13 characters with "000" in the positions Parse skips.
			if (SpecificCondition != null)
				retValue += $"&{mappings[SpecificCondition.Value]}000{(char)CloudTop}{(char)Turbulence}{(char)Precipitation}{(char)PrecipitationType}{precip:000}{(char)Icing}";

			return retValue;
		}

		/// <summary>
		/// Returns null without a precipitation type. Very_Light and Light become Light, Heavy and
		/// Dense become Severe, and freezing rain becomes rain with the Freezing descriptor.
		/// </summary>
		public Condition ToCondition()
		{
			if (PrecipitationType == PrecipitationTypeEnum.None)
				return null;

			var retValue = new Condition();

			switch (Precipitation)
			{
				case PrecipitationEnum.Light:
				case PrecipitationEnum.Very_Light:
					retValue.Severity = GalveVio.Weather.Condition.ConditionSeverityEnum.Light;
					break;
				case PrecipitationEnum.Moderate:
					retValue.Severity = GalveVio.Weather.Condition.ConditionSeverityEnum.Moderate;
					break;
				case PrecipitationEnum.Dense:
				case PrecipitationEnum.Heavy:
					retValue.Severity = GalveVio.Weather.Condition.ConditionSeverityEnum.Severe;
					break;
			}

			switch (PrecipitationType)
			{
				case PrecipitationTypeEnum.Rain:
					retValue.ConditionInfo = GalveVio.Weather.Condition.ConditionEnum.Rain;
					break;
				case PrecipitationTypeEnum.Snow:
					retValue.ConditionInfo = GalveVio.Weather.Condition.ConditionEnum.Snow;
					break;
				case PrecipitationTypeEnum.Freezing_Rain:
					retValue.ConditionInfo = GalveVio.Weather.Condition.ConditionEnum.Rain;
					retValue.Descriptor = GalveVio.Weather.Condition.DescriptorEnum.Freezing;
					break;
				case PrecipitationTypeEnum.Hail:
					retValue.ConditionInfo = GalveVio.Weather.Condition.ConditionEnum.Hail;
					break;
			}

			return retValue;
		}

		#endregion //Public methods

		#region IComparable Interface

		/// <summary>
		/// Compares Altitude only, and the argument must be a SkyCondition or the cast throws.
		/// </summary>
		public int CompareTo(Object obj)
		{
			return Altitude.CompareTo(((SkyCondition)obj).Altitude);
		}

		#endregion //IComparable Interface
	}
}
