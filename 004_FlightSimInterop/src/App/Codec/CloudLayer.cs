namespace App.Codec
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Describes a cloud layer and its associated conditions.
    /// </summary>
    internal class CloudLayer : EvaluatorBase
    {
        /// <summary>
        /// Height of the cloud base
        /// </summary>
        public int BaseHeight;

        /// <summary>
        /// Sky Coverage
        /// </summary>
        public CoverageEnum Coverage;

        /// <summary>
        /// Sky Conditions/Cloud Types
        /// </summary>
        public SkyConditionEnum Kind;

        /// <summary>
        /// Provides a means to add an alternate sky condition.
        /// </summary>
        public SkyConditionEnum? OptionalKind;

        /// <summary>
        /// Height of the alternate sky condition
        /// </summary>
        public int? OptionalHeight;

        /// <summary>
        /// Cloud Top Shape
        /// </summary>
        public CloudTopEnum Top = CloudTopEnum.Flat;

        /// <summary>
        /// Turbulence Intensity
        /// </summary>
        public TurbulenceEnum Turbulence = TurbulenceEnum.None;

        /// <summary>
        /// Precipitation Intensity
        /// </summary>
        public PrecipitationEnum Precipitation = PrecipitationEnum.Light;

        /// <summary>
        /// Precipitation Type
        /// </summary>
        public PrecipitationTypeEnum PrecipitationType = PrecipitationTypeEnum.None;

        /// <summary>
        /// Icing Intensity
        /// </summary>
        public IcingEnum Icing = IcingEnum.None;

        /// <summary>
        /// Coverage codes; every CoverageEnum member has an entry, so a coverage lookup by enum
        /// value cannot miss unless the enum grows.
        /// </summary>
        private static Dictionary<CoverageEnum, string> CoverageCodes = new Dictionary<CoverageEnum, string>
        {
            { CoverageEnum.Clear, "CLR" },
            { CoverageEnum.Few, "FEW" },
            { CoverageEnum.Scattered, "SCT" },
            { CoverageEnum.Broken, "BKN" },
            { CoverageEnum.Overcast, "OVC" }
        };

        /// <summary>
        /// Cloud type codes. SkyConditionEnum.Auto has no entry, so a lookup for Auto fails rather
        /// than producing a code.
        /// </summary>
        private static Dictionary<SkyConditionEnum, string> KindCodes = new Dictionary<SkyConditionEnum, string>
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

        /// <summary>
        /// Applies the given present weather to this layer.
        /// </summary>
        /// <param name="f">The present weather.</param>
        public void ApplyTo(PresentWeather f)
        {
            // Rethrow-only wrapper, same as the other dispatched members; the handler for id 6030
            // receives this layer and the given weather.
            try
            {
                ((ApplyHandler)Module1.Invoke.Invoke(6030))(this, f);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Summarizes this layer.
        /// </summary>
        /// <returns>The altitude summary.</returns>
        public AltitudeSummary Summarize()
        {
            try
            {
                // Id 6031 must resolve to a SummarizeHandler taking only this layer.
                return ((SummarizeHandler)Module1.Invoke.Invoke(6031))(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Tries to parse the specified text.
        /// </summary>
        /// <param name="f">The text.</param>
        /// <returns><c>true</c> if the text was parsed; otherwise, <c>false</c>.</returns>
        public bool TryParse(string f)
        {
            try
            {
                // Id 6032 must resolve to a TryParseHandler for CloudLayer; the handler fills this
                // layer's fields from the text.
                return ((TryParseHandler)Module1.Invoke.Invoke(6032))(this, f);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Converts to a semantic string format.
        /// </summary>
        /// <param name="f">The compatibility level.</param>
        /// <returns>A semantic string format.</returns>
        public string Format(CompatibilityLevel f)
        {
            try
            {
                // Id 6033 must resolve to a FormatHandler for CloudLayer and returns the layer's
                // report text at the given level.
                return ((FormatHandler)Module1.Invoke.Invoke(6033))(this, f);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Converts this layer to a present weather entry.
        /// </summary>
        internal PresentWeather ToWeather()
        {
            // Internal rather than public; id 6034 builds a PresentWeather from this layer.
            try
            {
                // Cast to ToWeatherHandler; a mismatched delegate from the dispatcher throws
                // InvalidCastException here.
                return ((ToWeatherHandler)Module1.Invoke.Invoke(6034))(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Weather sky condition enum.
        /// </summary>
        public enum SkyConditionEnum : int
        {
            /// <summary>
            /// Auto.
            /// </summary>
            Auto,
            /// <summary>
            /// Cirrus.
            /// </summary>
            Cirrus,
            /// <summary>
            /// Cirro-Stratus.
            /// </summary>
            Cirro_Stratus,
            /// <summary>
            /// Cirro-Cumulus.
            /// </summary>
            Cirro_Cumulus,
            /// <summary>
            /// Alto-Stratus.
            /// </summary>
            Alto_Stratus,
            /// <summary>
            /// Alto-Cumulus.
            /// </summary>
            Alto_Cumulus,
            /// <summary>
            /// Strato-Cumulus.
            /// </summary>
            Strato_Cumulus,
            /// <summary>
            /// Nimbo-Stratus.
            /// </summary>
            Nimbo_Stratus,
            /// <summary>
            /// Stratus.
            /// </summary>
            Stratus,
            /// <summary>
            /// Cumulus.
            /// </summary>
            Cumulus,
            /// <summary>
            /// Cumulo-Nimbus.
            /// </summary>
            Cumulo_Nimbus
        }

        /// <summary>
        /// Weather coverage enum.
        /// </summary>
        public enum CoverageEnum : int
        {
            /// <summary>
            /// Clear.
            /// </summary>
            Clear,
            /// <summary>
            /// Few.
            /// </summary>
            Few,
            /// <summary>
            /// Scattered.
            /// </summary>
            Scattered,
            /// <summary>
            /// Broken.
            /// </summary>
            Broken,
            /// <summary>
            /// Overcast.
            /// </summary>
            Overcast

        }

        /// <summary>
        /// Cloud Tops enum.
        /// </summary>
        public enum CloudTopEnum : byte
        {
            /// <summary>
            /// Flat.
            /// </summary>
            Flat = (byte)'F',

            /// <summary>
            /// Round
            /// </summary>
            Round = (byte)'R',

            /// <summary>
            /// Anvil
            /// </summary>
            Anvil = (byte)'A'
        }

        /// <summary>
        /// Turbulence enum.
        /// </summary>
        public enum TurbulenceEnum : byte
        {
            /// <summary>
            /// None
            /// </summary>
            None = (byte)'N',

            /// <summary>
            /// Light
            /// </summary>
            Light = (byte)'L',

            /// <summary>
            /// Moderate
            /// </summary>
            Moderate = (byte)'M',

            /// <summary>
            /// Heavy
            /// </summary>
            Heavy = (byte)'H',

            /// <summary>
            /// Severe
            /// </summary>
            Severe = (byte)'S'
        }

        /// <summary>
        /// Precipitation enum.
        /// </summary>
        public enum PrecipitationEnum : byte
        {
            /// <summary>
            /// Very light
            /// </summary>
            Very_Light = (byte)'V',

            /// <summary>
            /// Light
            /// </summary>
            Light = (byte)'L',

            /// <summary>
            /// Moderate
            /// </summary>
            Moderate = (byte)'M',

            /// <summary>
            /// Heavy
            /// </summary>
            Heavy = (byte)'H',

            /// <summary>
            /// Dense
            /// </summary>
            Dense = (byte)'D'
        }

        /// <summary>
        /// Precipitation type enum.
        /// </summary>
        public enum PrecipitationTypeEnum : byte
        {
            /// <summary>
            /// None
            /// </summary>
            None = (byte)'N',

            /// <summary>
            /// Rain
            /// </summary>
            Rain = (byte)'R',

            /// <summary>
            /// Freezing rain
            /// </summary>
            Freezing_Rain = (byte)'F',

            /// <summary>
            /// Hail
            /// </summary>
            Hail = (byte)'H',

            /// <summary>
            /// Snow
            /// </summary>
            Snow = (byte)'S'
        }

        /// <summary>
        /// Icing Enumeration.
        /// </summary>
        public enum IcingEnum : byte
        {
            /// <summary>
            /// None
            /// </summary>
            None = (byte)'N',

            /// <summary>
            /// Trace
            /// </summary>
            Trace = (byte)'T',

            /// <summary>
            /// Light
            /// </summary>
            Light = (byte)'L',

            /// <summary>
            /// Moderate
            /// </summary>
            Moderate = (byte)'M',

            /// <summary>
            /// Severe
            /// </summary>
            Severe = (byte)'S'
        }

        /// <summary>
        /// The byte-backed enums above use ASCII letters as values, for example Flat is 'F' (70)
        /// and Anvil is 'A' (65), so each value maps to a one-letter code by casting to char. A new
        /// member needs a distinct letter, or two names will share one value.
        /// </summary>
        private delegate void ApplyHandler(CloudLayer p0, PresentWeather p1);

        /// <summary>
        /// Each signature below must match the delegate the dispatcher returns for its id, instance
        /// first.
        /// </summary>
        private delegate AltitudeSummary SummarizeHandler(CloudLayer p0);

        /// <summary>
        /// Parse signature: the layer to fill, then the text.
        /// </summary>
        private delegate bool TryParseHandler(CloudLayer p0, string p1);

        private delegate string FormatHandler(CloudLayer p0, CompatibilityLevel p1);

        /// <summary>
        /// Returns a new weather entry derived from the layer.
        /// </summary>
        private delegate PresentWeather ToWeatherHandler(CloudLayer p0);
    }
}
