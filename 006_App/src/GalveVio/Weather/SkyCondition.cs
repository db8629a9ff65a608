/*
 * Declares the serialized state of a sky condition layer and the enumerations it uses. The byte
 * enumerations take ASCII letters as values, so each one maps to a single character of the text
 * form.
 */
using System;
using System.Runtime.Serialization;
using App.Naming;

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

namespace GalveVio.Weather
{
	[DataContract]
	public partial class SkyCondition : IComparable, IWeatherItem
	{
		#region Properties

		/// <summary>
		/// Held in full here, while the text form keeps it in hundreds.
		/// </summary>
		[DataMember]
		public int Altitude { get; set; }

		/// <summary>
		/// Parse sets it only for tokens that start with a digit.
		/// </summary>
		[DataMember]
		public int CoverageOctets { get; set; }

		[DataMember]
		public CoverageEnum Coverage { get; set; }

		/// <summary>
		/// Auto has no two-letter code, so Format writes the coverage code instead.
		/// </summary>
		[DataMember]
		public SkyConditionEnum Condition { get; set; }

		/// <summary>
		/// When null, Format writes no detail segment.
		/// </summary>
		[DataMember]
		public SkyConditionEnum? SpecificCondition { get; set; }

		[DataMember]
		public CloudTopEnum CloudTop { get; set; } = CloudTopEnum.Flat;

		[DataMember]
		public TurbulenceEnum Turbulence { get; set; } = TurbulenceEnum.None;

		[DataMember]
		public PrecipitationEnum Precipitation { get; set; } = PrecipitationEnum.Light;

		[DataMember]
		public PrecipitationTypeEnum PrecipitationType { get; set; } = PrecipitationTypeEnum.None;

		[DataMember]
		public IcingEnum Icing { get; set; } = IcingEnum.None;

		/// <summary>
		/// When null, the detail segment gets 000 in its place.
		/// </summary>
		[DataMember]
		public int? PrecipitationBase { get; set; }

		#endregion //Properties

		#region Enumerations

		public enum CloudTopEnum : byte
		{
			Flat = (byte)'F',
			Round = (byte)'R',
			Anvil = (byte)'A'
		}

		/// <summary>
		/// These values are not octet counts; Parse derives them from octets by bands.
		/// </summary>
		public enum CoverageEnum : int
		{
			Clear = 0,
			Few = 1,
			Scattered = 2,
			Broken = 3,
			Overcast = 4
		}

		public enum IcingEnum : byte
		{
			None = (byte)'N',
			Trace = (byte)'T',
			Light = (byte)'L',
			Moderate = (byte)'M',
			Severe = (byte)'S'
		}

		/// <summary>
		/// Parse accepts any letter defined here, read from one character, and Format writes it
		/// back as that character.
		/// </summary>
		public enum PrecipitationEnum : byte
		{
			Very_Light = (byte)'V',
			Light = (byte)'L',
			Moderate = (byte)'M',
			Heavy = (byte)'H',
			Dense = (byte)'D',
			// No precipitation, which the weather radar reads; no other member has its value.
			None = (byte)'N'
		}

		public enum PrecipitationTypeEnum : byte
		{
			None = (byte)'N',
			Rain = (byte)'R',
			Freezing_Rain = (byte)'F',
			Hail = (byte)'H',
			Snow = (byte)'S',
			// Drizzle, which the weather radar reads; no other member has its value.
			Drizzle = (byte)'Z'
		}

		public enum SkyConditionEnum : int
		{
			Auto = 0,
			Cirrus = 1,
			Cirro_Stratus = 2,
			Cirro_Cumulus = 3,
			Alto_Stratus = 4,
			Alto_Cumulus = 5,
			Strato_Cumulus = 6,
			Nimbo_Stratus = 7,
			Stratus = 8,
			Cumulus = 9,
			Cumulo_Nimbus = 10
		}

		public enum TurbulenceEnum : byte
		{
			None = (byte)'N',
			Light = (byte)'L',
			Moderate = (byte)'M',
			Heavy = (byte)'H',
			Severe = (byte)'S'
		}

		#endregion //Enumerations
	}
}
