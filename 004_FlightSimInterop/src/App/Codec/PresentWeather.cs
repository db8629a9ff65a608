namespace App.Codec
{
    using System.Collections.Generic;

    /// <summary>
    /// Conveys significant weather phenomena.
    /// </summary>
    internal class PresentWeather : EvaluatorBase
    {
        /// <summary>
        /// The cavok flag.
        /// </summary>
        public bool Cavok;

        /// <summary>
        /// The descriptor.
        /// </summary>
        public WeatherDescriptor Descriptor;

        /// <summary>
        /// The phenomenon kind.
        /// </summary>
        public PhenomenonKind Kind;

        /// <summary>
        /// The intensity.
        /// </summary>
        public IntensityLevel Intensity = IntensityLevel.Moderate;

        /// <summary>
        /// Two-letter report codes for each descriptor. WeatherDescriptor.None has no entry, so a
        /// lookup for it fails rather than yielding a code; a descriptor added to the enum must
        /// also be added here or it cannot be looked up.
        /// </summary>
        private static Dictionary<WeatherDescriptor, string> DescriptorCodes = new Dictionary<WeatherDescriptor, string>
        {
            {WeatherDescriptor.Shallow, "MI" },
            {WeatherDescriptor.Partial, "PR" },
            {WeatherDescriptor.Patches, "DC" },
            {WeatherDescriptor.Low_Drifting, "DR" },
            {WeatherDescriptor.Blowing, "BL" },
            {WeatherDescriptor.Shower, "SH" },
            {WeatherDescriptor.Thunderstorm, "TS" },
            {WeatherDescriptor.Freezing, "FZ" }
        };

        /// <summary>
        /// Two-letter report codes for each phenomenon kind, one entry per enum member. Keys are
        /// unique by construction, so no two kinds share an entry; a kind added to the enum without
        /// a code here has no entry to look up.
        /// </summary>
        private static Dictionary<PhenomenonKind, string> KindCodes = new Dictionary<PhenomenonKind, string>
        {
            {PhenomenonKind.Drizzle, "DZ" },
            {PhenomenonKind.Rain, "RA" },
            {PhenomenonKind.Snow, "SN" },
            {PhenomenonKind.Snow_Grains, "SG" },
            {PhenomenonKind.Ice_Crystals, "IC" },
            {PhenomenonKind.Ice_Pellets, "PE" },
            {PhenomenonKind.Hail, "GR" },
            {PhenomenonKind.Snow_Pellets, "GS" },
            {PhenomenonKind.Unknown, "UP" },
            {PhenomenonKind.Mist, "BR" },
            {PhenomenonKind.Fog, "FG" },
            {PhenomenonKind.Smoke, "FU" },
            {PhenomenonKind.Volcanic_Ash, "VA" },
            {PhenomenonKind.Dust, "DU" },
            {PhenomenonKind.Sand, "SA" },
            {PhenomenonKind.Haze, "HZ" },
            {PhenomenonKind.Spray, "PY" },
            {PhenomenonKind.Dust_Whirls, "PO" },
            {PhenomenonKind.Squalls, "SQ" },
            {PhenomenonKind.Funnel_Cloud, "FC" },
            {PhenomenonKind.Sandstorm, "SS" },
            {PhenomenonKind.Duststorm, "DS" }
        };

        /// <summary>
        /// Tries to parse the specified text.
        /// </summary>
        /// <param name="c">The text.</param>
        /// <returns><c>true</c> if the text was parsed; otherwise, <c>false</c>.</returns>
        public bool TryParse(string c)
        {
            // The try/catch only rethrows with the original stack, so any exception from the
            // dispatcher or the handler reaches the caller unchanged.
            try
            {
                // The body runs through the shared runtime dispatcher: id 6024 must resolve to a
                // delegate matching TryParseHandler, otherwise the cast throws
                // InvalidCastException. The handler receives this instance and fills its fields.
                return ((TryParseHandler)Module1.Invoke.Invoke(6024))(this, c);
            }
            catch
            {
                // Bare throw keeps the original stack trace; rethrowing the caught exception by
                // name would reset it.
                throw;
            }
        }

        /// <summary>
        /// Converts to a semantic string format.
        /// </summary>
        /// <param name="c">The compatibility level.</param>
        /// <returns>A semantic string format.</returns>
        public string Format(CompatibilityLevel c)
        {
            try
            {
                // Id 6025 must resolve to a FormatHandler; output depends on the compatibility
                // level passed through unchanged.
                return ((FormatHandler)Module1.Invoke.Invoke(6025))(this, c);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Intensity enum.
        /// </summary>
        public enum IntensityLevel : int
        {
            /// <summary>
            /// Light Intensity.
            /// </summary>
            Light,
            /// <summary>
            /// Moderate Intensity.
            /// </summary>
            Moderate,
            /// <summary>
            /// High Intensity.
            /// </summary>
            Severe
        }

        /// <summary>
        /// Weather phenomenon enum.
        /// </summary>
        public enum PhenomenonKind : int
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
            /// Snow Grains.
            /// </summary>
            Snow_Grains,
            /// <summary>
            /// Ice Crystals.
            /// </summary>
            Ice_Crystals,
            /// <summary>
            /// Ice Pellets.
            /// </summary>
            Ice_Pellets,
            /// <summary>
            /// Hail.
            /// </summary>
            Hail,
            /// <summary>
            /// Snow Pellets.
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
            /// Volcanic Ash.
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
            /// Dust Whirls.
            /// </summary>
            Dust_Whirls,
            /// <summary>
            /// Squalls.
            /// </summary>
            Squalls,
            /// <summary>
            /// Funnel Cloud.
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
        }

        /// <summary>
        /// Weather descriptor enum.
        /// </summary>
        public enum WeatherDescriptor : int
        {
            /// <summary>
            /// None.
            /// </summary>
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
            /// Low Drifting.
            /// </summary>
            Low_Drifting,
            /// <summary>
            /// Blowing.
            /// </summary>
            Blowing,
            /// <summary>
            /// Shower.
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
        }

        /// <summary>
        /// Signatures of the dispatched bodies. The instance comes first so a single static handler
        /// can act on any PresentWeather; changing a parameter list here breaks the cast for every
        /// registered id that uses it.
        /// </summary>
        private delegate bool TryParseHandler(PresentWeather p0, string p1);

        /// <summary>
        /// Takes the instance and the requested compatibility level and returns the formatted text.
        /// </summary>
        private delegate string FormatHandler(PresentWeather p0, CompatibilityLevel p1);
    }
}
