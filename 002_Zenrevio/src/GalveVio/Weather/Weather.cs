/*
 * Holds visibility and wind observations, and parses and renders them as METAR-style text through
 * AlteLin.IStringCodec. Visibility.IsValid checks a token and also stores what it read in Meters
 * and DirectionalVariation. Format then writes the stored fields back out in the style chosen by
 * an AlteLin.IFormatOptions value. Wind is an abstract base whose virtual IsValid is reached
 * directly or through Accepts. WindsAloft overrides it to split off a suffix after 'A' before
 * handing the leading part to the base check, and the two concrete classes are ordered by Meters
 * and by Extension.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

namespace GalveVio.Weather
{
    /// <summary>
    /// Only members marked DataMember take part in data-contract serialization, so the static
    /// direction map is never written.
    /// </summary>
    [DataContract]
    public class Visibility : IComparable, AlteLin.IStringCodec
    {
        [DataMember]
        public int Meters { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember]
        public int? BaseAlt { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember]
        public int? Depth { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Each value maps to a text token through s_DirectionalVariationMap; None maps to "M",
        /// which IsValid accepts as a recognised token.
        /// </summary>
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
            NorthWest,
        };

        /// <summary>
        /// Nice string => enum mapping
        /// </summary>
        private static readonly Dictionary<DirectionalVariationEnum, string> s_DirectionalVariationMap = new Dictionary<DirectionalVariationEnum, string>
        {
            { DirectionalVariationEnum.None, "M" },
            { DirectionalVariationEnum.North, "N" },
            { DirectionalVariationEnum.NorthEast, "NE" },
            { DirectionalVariationEnum.East, "E" },
            { DirectionalVariationEnum.SouthEast, "SE" },
            { DirectionalVariationEnum.South, "S" },
            { DirectionalVariationEnum.SouthWest, "SW" },
            { DirectionalVariationEnum.West, "W" },
            { DirectionalVariationEnum.NorthWest, "NW" },
        };

        /// <summary>
        /// Optional. When visibility is different in different directions
        /// </summary>
        [DataMember]
        public DirectionalVariationEnum DirectionalVariation { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// METAR visibility format
        /// </summary>
        /// <remarks>http://www.srh.noaa.gov/epz/?n=wx_visibility</remarks>
        /// <returns>True for valid METAR visibility text; otherwise, false</returns>
        /// <example>1000 BR, 2600 S, 0800 N13</example>
        public bool IsValid(string d)
        {
            // m stays 0 when a direction token matches, because the || short-circuits and TryParse
            // never runs, so "NE" stores Meters 0 and NorthEast.
            int m = 0;
            // Yields the default pair (key None, null value) when no token matches; every map
            // value is non-null, so that default can only mean no match.
            var v = s_DirectionalVariationMap.FirstOrDefault(pair => pair.Value == d);
            // Without a direction match, the first four characters must parse as an int: "0800
            // N13" gives 800, while "12" is too short and returns false. A null d throws when
            // d.Length is read.
            if (!v.Equals(default(KeyValuePair<DirectionalVariationEnum, string>)) || d.Length >= 4 && int.TryParse(d.Substring(0, 4), out m))
            {
                // Overwrites any earlier Meters; BaseAlt and Depth are left untouched, since
                // suffixes such as B5000 are not parsed here.
                Meters = m;
                DirectionalVariation = v.Equals(default(KeyValuePair<DirectionalVariationEnum, string>)) ? DirectionalVariationEnum.None : s_DirectionalVariationMap.Single(pair => pair.Value == d).Key;
                return true;
            }
            return false;
        }

        /// <summary>
        /// METAR visibility format,
        /// plus optional base and depth suffixes
        /// </summary>
        /// <example>1000 BR B5000, 4000 BR D2000, 0800 BR B2000 D1000</example>
        public string Format(AlteLin.IFormatOptions d)
        {
            // "BR" is written when BaseAlt or Depth is set; otherwise "M". For
            // example, Meters 1000 with BaseAlt 5000 and no Depth gives "1000 BR B5000", and with
            // Depth 2000 as well it gives "1000 BR B5000 D2000".
            var s = $"{Meters} {(BaseAlt != null || Depth != null ? "BR" : "M")}{(BaseAlt != null ? " B" + BaseAlt : "")}{(Depth != null ? " D" + Depth : "")}";

            switch (d)
            {
                case AlteLin.IFormatOptions.Metar:
                    return s;
                // A null BaseAlt formats as empty text, giving for example "1000m, ft".
                case AlteLin.IFormatOptions.Detail:
                    return string.Format("{0}m, {1}ft", Meters, BaseAlt);
                // Writes BaseAlt unconverted, only labelled with m, for example "1000m, 5000m".
                case AlteLin.IFormatOptions.Metric:
                    return string.Format("{0}m, {1}m", Meters, BaseAlt);
                default:
                    return s;
            }
        }

        /// <summary>
        /// Compare
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // Orders by Meters only; obj must be a Visibility or the cast throws, and a null obj
            // throws when Meters is read.
            return Meters.CompareTo(((Visibility)obj).Meters);
        }
    }

    [DataContract]
    public abstract class Wind : AlteLin.IStringCodec
    {
        /// <summary>
        /// Starts at 0, which both text outputs treat as a variable direction because it is below
        /// 1.
        /// </summary>
        [DataMember]
        public int? Direction { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; } = 0;

        [DataMember]
        public int SpeedKts { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember]
        public int? Gusting { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember]
        public int Extension { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember]
        public int? VarMin { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [DataMember]
        public int? VarMax { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// Each value is the byte of a letter, but the METAR text is built from the enum's name,
        /// not from this byte.
        /// </summary>
        public enum TurbulenceEnum : byte
        {
            None = (byte)'N',
            Light = (byte)'L',
            Moderate = (byte)'M',
            Heavy = (byte)'H',
            Severe = (byte)'S'
        }

        [DataMember]
        public TurbulenceEnum Turbulence { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; } = TurbulenceEnum.None;

        public enum ShearSeverityEnum : byte
        {
            Gradual = (byte)'G',
            Moderate = (byte)'M',
            Steep = (byte)'S',
            Instantaneous = (byte)'I',
        };

        /// <summary>
        /// Defaults to Gradual and is not written by either Format method.
        /// </summary>
        [DataMember]
        public ShearSeverityEnum ShearSeverity { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; } = ShearSeverityEnum.Gradual;

        public virtual bool IsValid(string e)
        {
            // Parses only the text before the first 'G', and unparsable text counts as 0 and
            // passes, so only a negative number fails: "25G35" and "abc" are true, "-5G10" is
            // false.
            return (int.TryParse(e.Split('G').FirstOrDefault(), out var r) ? r : 0) > -1;
        }

        internal bool Accepts(string e)
        {
            // Goes through the virtual IsValid, so a WindsAloft instance gets its overriding
            // check.
            return IsValid(e);
        }

        /// <summary>
        /// GalbeRia metar format, also used for upper winds
        /// </summary>
        /// <remarks>http://wx2.cod.edu/firescience/sfire1/metar.htm</remarks>
        /// <example>18025KT; 220/40G50; 220/40G50LI, 140/45G55MO</example>
        private string ToTextGalbeRiaMetar()
        {
            // A lifted comparison with null is false, so a null Direction is written as "000",
            // while 0 gives "VRB" and 5 gives "005".
            var w = Direction < 1 ? "VRB" : Direction.GetValueOrDefault().ToString("000");
            // Direction 180, SpeedKts 25, no gust and Turbulence None give "18025KT"; Gusting 35
            // with Light gives "18025G35LI", because the gust form drops KT and the suffix is the
            // enum name's first two letters upper-cased.
            return w + SpeedKts.ToString("00") + (Gusting == null ? "KT" : ("G" + Gusting)) + (Turbulence == TurbulenceEnum.None ? "" : Turbulence.ToString().Substring(0, 2).ToUpper());
        }

        /// <summary>
        /// METAR visibility-like variation format, appended to the standard wind format
        /// </summary>
        /// <remarks>http://www.srh.noaa.gov/epz/?n=wx_visibility</remarks>
        public string Format(AlteLin.IFormatOptions e)
        {
            switch (e)
            {
                case AlteLin.IFormatOptions.Metar:
                    return ToTextGalbeRiaMetar();
                default:
                    // Lower-case kt marks a variable direction below 1; a null Direction fails
                    // that test and gets KT.
                    return string.Format(Direction < 1 ? "{0}kt" : "{0}KT", SpeedKts);
            }
        }
    }

    [DataContract]
    public class WindsAloft : Wind, IComparable
    {
        /// <summary>
        /// Matches the separator that IsValid splits on.
        /// </summary>
        public const string AloftCode = "A";

        /// <summary>
        /// Simbrief fl-wind format
        /// </summary>
        public override bool IsValid(string e)
        {
            // Only the first element is 'A'; the other nine keep the default '\0', so Split also
            // breaks on NUL characters.
            var x = new char[10];
            x[0] = 'A';
            var r = e.Split(x);
            // A missing or unparsable suffix counts as 0; for example "27045A340" splits into
            // "27045" and "340".
            var i = int.TryParse(r.ElementAtOrDefault(1), out var a) ? a : 0;
            // Fails only for a negative suffix or a leading part that fails Wind.IsValid; element
            // 0 always exists after Split.
            return i > -1 && base.IsValid(r.ElementAtOrDefault(0));
        }

        /// <summary>
        /// Compare
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // Orders by Extension; obj may be any Wind, and a non-Wind obj throws on the cast.
            return Extension.CompareTo(((Wind)obj).Extension);
        }
    }
}
