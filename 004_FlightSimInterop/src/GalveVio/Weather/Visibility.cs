/*
 * Holds a serializable visibility report: a range in whole meters, an optional base altitude and
 * depth, and the compass direction in which visibility varies, with a fixed short text code for
 * each direction.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Web;
using System.Windows.Interop;
using FlightSimInterop;

namespace GalveVio.Weather
{
    [DataContract]
    internal partial class Visibility : IComparable, IValidatable
    {
        public enum DirectionalVariationEnum
        {
            /// <summary>
            /// None is 0, so it is the default for DirectionalVariation; the compass points follow
            /// clockwise from North as 1 to 8.
            /// </summary>
            None = 0,
            North,
            NorthEast,
            East,
            SouthEast,
            South,
            SouthWest,
            West,
            NorthWest
        };

        /// <summary>
        /// Maps every enum member to its short text code; None maps to M.
        /// </summary>
        static readonly Dictionary<DirectionalVariationEnum, string> DictionaryOfVariations = new Dictionary<DirectionalVariationEnum, string>()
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

        [DataMember]
        public int Meters { get; set; }

        [DataMember]
        public int? BaseAlt { get; set; }

        [DataMember]
        public int? Depth { get; set; }

        [DataMember]
        public DirectionalVariationEnum DirectionalVariation { get; set; }
    }
}
