using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using App.Naming;

namespace GalveVio.Weather
{
	/// <summary>
	/// Represents a weather phenomenon.
	/// </summary>
	[DataContract]
    public class Condition: IWeatherItem
	{
		#region Declarations

		/// <summary>
		/// Specifies the descriptor.
		/// </summary>
		public enum DescriptorEnum
		{
			None,
			/// <summary>
			/// Shallow.
			/// </summary>
			Shallow,
			/// <summary>
			/// Partial.
			/// </summary>
			Partial,
			/// <summary>
			/// Patches.
			/// </summary>
			Patches,
			/// <summary>
			/// Low_Drifting.
			/// </summary>
			Low_Drifting,
			/// <summary>
			/// Blowing.
			/// </summary>
			Blowing,
			/// <summary>
			/// Shower(s).
			/// </summary>
			Shower,
			/// <summary>
			/// Thunderstorm.
			/// </summary>
			Thunderstorm,
			/// <summary>
			/// Freezing.
			/// </summary>
			Freezing
		};

		/// <summary>
		/// Specifies the types of weather phenomena.
		/// </summary>
		public enum ConditionEnum
		{
			/// <summary>
			/// Drizzle.
			/// </summary>
			Drizzle,
			/// <summary>
			/// Rain.
			/// </summary>
			Rain,
			/// <summary>
			/// Snow.
			/// </summary>
			Snow,
			/// <summary>
			/// Snow_Grains.
			/// </summary>
			Snow_Grains,
			/// <summary>
			/// Ice_Crystals.
			/// </summary>
			Ice_Crystals,
			/// <summary>
			/// Ice_Pellets.
			/// </summary>
			Ice_Pellets,
			/// <summary>
			/// Hail.
			/// </summary>
			Hail,
			/// <summary>
			/// Snow_Pellets.
			/// </summary>
			Snow_Pellets,
			/// <summary>
			/// Unknown.
			/// </summary>
			Unknown,
			/// <summary>
			/// Mist.
			/// </summary>
			Mist,
			/// <summary>
			/// Fog.
			/// </summary>
			Fog,
			/// <summary>
			/// Smoke.
			/// </summary>
			Smoke,
			/// <summary>
			/// Volcanic_Ash.
			/// </summary>
			Volcanic_Ash,
			/// <summary>
			/// Dust.
			/// </summary>
			Dust,
			/// <summary>
			/// Sand.
			/// </summary>
			Sand,
			/// <summary>
			/// Haze.
			/// </summary>
			Haze,
			/// <summary>
			/// Spray.
			/// </summary>
			Spray,
			/// <summary>
			/// Dust_Whirls.
			/// </summary>
			Dust_Whirls,
			/// <summary>
			/// Squalls.
			/// </summary>
			Squalls,
			/// <summary>
			/// Funnel_Cloud.
			/// </summary>
			Funnel_Cloud,
			/// <summary>
			/// Sandstorm.
			/// </summary>
			Sandstorm,
			/// <summary>
			/// Duststorm.
			/// </summary>
			Duststorm
		};

		/// <summary>
		/// Specifies the severity of the phenomenon.
		/// </summary>
		public enum ConditionSeverityEnum
		{
			/// <summary>
			/// Light.
			/// </summary>
			Light,
			/// <summary>
			/// Moderate.
			/// </summary>
			Moderate,
			/// <summary>
			/// Severe.
			/// </summary>
			Severe
		}

		#region Maps

		private static readonly Dictionary<DescriptorEnum, string> Descriptors = new Dictionary<DescriptorEnum, string>
		{
			{DescriptorEnum.Shallow, "MI"},
			{DescriptorEnum.Partial, "PR"},
			{DescriptorEnum.Patches, "BC"},
			{DescriptorEnum.Low_Drifting, "DR"},
			{DescriptorEnum.Blowing, "BL"},
			{DescriptorEnum.Shower, "SH"},
			{DescriptorEnum.Thunderstorm, "TS"},
			{DescriptorEnum.Freezing, "FZ"},
		};

		private static readonly Dictionary<ConditionEnum, string> Conditions = new Dictionary<ConditionEnum, string>
		{
			{ConditionEnum.Drizzle, "DZ"},
			{ConditionEnum.Rain, "RA"},
			{ConditionEnum.Snow, "SN"},
			{ConditionEnum.Snow_Grains, "SG"},
			{ConditionEnum.Ice_Crystals, "IC"},
			{ConditionEnum.Ice_Pellets, "PE"},
			{ConditionEnum.Hail, "GR"},
			{ConditionEnum.Snow_Pellets, "GS"},
			{ConditionEnum.Unknown, "UP"},
			{ConditionEnum.Mist, "BR"},
			{ConditionEnum.Fog, "FG"},
			{ConditionEnum.Smoke, "FU"},
			{ConditionEnum.Volcanic_Ash, "VA"},
			{ConditionEnum.Dust, "DU"},
			{ConditionEnum.Sand, "SA"},
			{ConditionEnum.Haze, "HZ"},
			{ConditionEnum.Spray, "PY"},
			{ConditionEnum.Dust_Whirls, "PO"},
			{ConditionEnum.Squalls, "SQ"},
			{ConditionEnum.Funnel_Cloud, "FC"},
			{ConditionEnum.Sandstorm, "SS"},
			{ConditionEnum.Duststorm, "DS"},
		};

		#endregion

		#region Member declarations
		ConditionSeverityEnum _Severity = ConditionSeverityEnum.Moderate;
		bool _Vicinity;
		DescriptorEnum _Descriptor;
		ConditionEnum _ConditionInfo;

		#endregion

		#endregion

		/// <summary>
		/// Gets or sets the severity of the phenomenon.
		/// </summary>
		[DataMember]
		public ConditionSeverityEnum Severity
		{
			get { return _Severity; }
			set { _Severity = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the phenomenon is observed in the
		/// airport's vicinity.
		/// </summary>
		[DataMember]
		public bool Vicinity
		{
			get { return _Vicinity; }
			set { _Vicinity = value; }
		}

		/// <summary>
		/// Gets or sets the type of descriptor.
		/// </summary>
		[DataMember]
		public DescriptorEnum Descriptor
		{
			get { return _Descriptor; }
			set { _Descriptor = value; }
		}

		/// <summary>
		/// Gets or sets the nature of the phenomenon.
		/// </summary>
		[DataMember]
		public ConditionEnum ConditionInfo
		{
			get { return _ConditionInfo; }
			set { _ConditionInfo = value; }
		}

		/// <summary>
		/// Tries parsing a string representation of a <see cref="Condition"/> object.
		/// </summary>
		/// <param name="value">
		/// A string containing a value of which a <see cref="Condition"/> object was
		/// constructed.
		/// </param>
		/// <returns>
		/// The result of the parse operation.
		/// </returns>
		public bool TryParse(string value)
		{
			// Groups are read in a fixed order: severity sign, then VC, then an optional
			// two-letter descriptor, then exactly one two-letter phenomenon.
			string code = value;
			if (code.StartsWith("+"))
			{
				// Severity is only changed when a sign is present. Without one, any earlier value,
				// Moderate by default, is kept on this instance.
				this.Severity = ConditionSeverityEnum.Severe;
				code = code.Substring(1);
			}
			else if (code.StartsWith("-"))
			{
				this.Severity = ConditionSeverityEnum.Light;
				code = code.Substring(1);
			}

			if (code.StartsWith("VC"))
			{
				// Vicinity is only ever set to true here, so reusing an instance can carry over a
				// true value from an earlier parse.
				this.Vicinity = true;
				code = code.Substring(2);
			}

			// A descriptor is only recognised when exactly four letters remain. A group like
			// TSRASN is six letters and fails, and a descriptor on its own, such as TS, fails the
			// known-phenomenon check below.
			if (code.Length == 4)
			{
				if (!Descriptors.ContainsValue(code.Substring(0, 2)))
				{
					return false;
				}
				// The map values are distinct, so the reverse lookup by code finds exactly one
				// key.
				this.Descriptor = Descriptors.Where(pair => pair.Value == code.Substring(0, 2)).Select(pair => pair.Key).First();
				code= code.Substring(2);
			}
			else
			{
				// On failure the instance may already have changed its severity, vicinity or
				// descriptor, because fields are set before all checks pass.
				this.Descriptor = DescriptorEnum.None;
			}

			if (code.Length != 2)
			{
				return false;
			}

			if (!Conditions.ContainsValue(code.Substring(0, 2)))
			{
				return false;
			}
			this.ConditionInfo = Conditions.Where(pair => pair.Value == code.Substring(0, 2)).Select(pair => pair.Key).First();

			return true;
		}

		/// <summary>
		/// Generates the string representation of the weather condition.
		/// </summary>
		/// <param name="mode">
		/// The requested format.
		/// </param>
		/// <returns>
		/// A string representation of the current instance.
		/// </returns>
		public string Format(FormatMode mode)
		{
			string ct = string.Empty;
			if (this.Severity == ConditionSeverityEnum.Light)
			{
				ct = "-";
			}
			else if (this.Severity == ConditionSeverityEnum.Severe)
			{
				ct = "+";
			}

			if (this.Vicinity)
			{
				ct += "VC";
			}

			// None has no map entry, so it must be skipped here or the indexer would throw.
			if (this.Descriptor != DescriptorEnum.None)
			{
				ct += Descriptors[this.Descriptor];
			}
			// Produces the same layout that TryParse reads, so "+VCSHRA" round-trips. Moderate
			// writes no sign.
			ct += Conditions[this.ConditionInfo];

			return ct;
		}
	}
}
