/*
 * Describes one cloud layer as a serializable data contract: its altitude, its coverage both as an
 * enum and as an octet count, its cloud type, and optional detail on cloud tops, turbulence, icing
 * and precipitation. Two static dictionaries map coverage and cloud-type enum members to short
 * uppercase text codes. The properties are plain auto-properties with no validation, so nothing
 * keeps Coverage and CoverageOctets consistent with each other.
 */
using System;
using System.Collections.Generic;

namespace GalveVio.Weather
{
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using AlteLin;

    [DataContract]
    public partial class SkyCondition : IStringCodec, IComparable
    {
        #region Dictionaries

        /// <summary>
        /// There is one entry per CoverageEnum member, so an indexer lookup succeeds for any
        /// defined member and throws KeyNotFoundException only for an undefined cast value.
        /// </summary>
        static readonly Dictionary<CoverageEnum, string> CoverageCodes = new Dictionary<CoverageEnum, string>
        {
            { CoverageEnum.Clear, "CLR" },
            { CoverageEnum.Few, "FEW" },
            { CoverageEnum.Scattered, "SCT" },
            { CoverageEnum.Broken, "BKN" },
            { CoverageEnum.Overcast, "OVC" }
        };

        /// <summary>
        /// Auto has no entry here, so an indexer lookup for Condition's default value throws
        /// KeyNotFoundException, while TryGetValue returns false.
        /// </summary>
        static readonly Dictionary<SkyConditionEnum, string> ConditionCodes = new Dictionary<SkyConditionEnum, string>
        {
            { SkyConditionEnum.Cirrus, "CI" },
            { SkyConditionEnum.Cirro_Stratus, "CS" },
            { SkyConditionEnum.Cirro_Cumulus, "CC" },
            { SkyConditionEnum.Alto_Stratus, "AS" },
            { SkyConditionEnum.Alto_Cumulus, "AC" },
            { SkyConditionEnum.Strato_Cumulus, "SC" },
            { SkyConditionEnum.Nimbo_Stratus, "NS" },
            { SkyConditionEnum.Stratus, "ST" },
            { SkyConditionEnum.Cumulus, "CU" },
            { SkyConditionEnum.Cumulo_Nimbus, "CB" }
        };

        #endregion

        #region Properties

        [DataMember]
        public int Altitude { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// This is not derived from Coverage; a caller that sets one must set the other.
        /// </summary>
        [DataMember]
        public int CoverageOctets { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember]
        public CoverageEnum Coverage { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember]
        public SkyConditionEnum Condition { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Null means no specific type was given, unlike Condition, which is never null and
        /// defaults to Auto.
        /// </summary>
        [DataMember]
        public SkyConditionEnum? SpecificCondition { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember]
        public CloudTopEnum CloudTop { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; } = CloudTopEnum.Flat;

        [DataMember]
        public TurbulenceEnum Turbulence { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; } = TurbulenceEnum.None;

        /// <summary>
        /// PrecipitationEnum has no None member, so a new layer reports Light intensity even while
        /// PrecipitationType is None.
        /// </summary>
        [DataMember]
        public PrecipitationEnum Precipitation { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; } = PrecipitationEnum.Light;

        [DataMember]
        public PrecipitationTypeEnum PrecipitationType { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; } = PrecipitationTypeEnum.None;

        [DataMember]
        public IcingEnum Icing { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; } = IcingEnum.None;

        /// <summary>
        /// Null when no precipitation base is given, unlike Altitude, which defaults to 0.
        /// </summary>
        [DataMember]
        public int? PrecipitationBase { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        #endregion Properties

        public enum CloudTopEnum : byte
        {
            /// <summary>
            /// The explicit byte values stay fixed even if the members are reordered.
            /// </summary>
            Flat = 70, Round = 82, Anvil = 65
        }

        public enum CoverageEnum
        {
            Clear, Few, Scattered, Broken, Overcast
        }

        public enum IcingEnum : byte
        {
            /// <summary>
            /// Light (76), Moderate (77) and Severe (83) have the same numbers here as in
            /// TurbulenceEnum, so a cast between the two keeps these levels.
            /// </summary>
            None = 78, Trace = 84, Light = 76, Moderate = 77, Severe = 83
        }

        public enum PrecipitationEnum : byte
        {
            Very_Light = 86, Light = 76, Moderate = 77, Heavy = 72, Dense = 68
        }

        public enum PrecipitationTypeEnum : byte
        {
            None = 78, Rain = 82, Freezing_Rain = 70, Hail = 72, Snow = 83
        }

        public enum SkyConditionEnum : int
        {
            /// <summary>
            /// Auto is 0, so it is the value of Condition on a new instance.
            /// </summary>
            Auto, Cirrus, Cirro_Stratus, Cirro_Cumulus, Alto_Stratus,
            Alto_Cumulus, Strato_Cumulus, Nimbo_Stratus, Stratus, Cumulus, Cumulo_Nimbus
        }

        public enum TurbulenceEnum : byte
        {
            None = 78, Light = 76, Moderate = 77, Heavy = 72, Severe = 83
        }

        #region Object override

        /// <summary>
        /// Initializes a new instance of the SkyCondition class.
        /// </summary>
        public SkyCondition()
        { }

        #endregion Object override
    }
}
