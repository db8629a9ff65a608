/*
 * Encodes weather phenomena and an observation time as short report-style text. Condition builds
 * its code from four serialized properties in a fixed order: intensity sign, vicinity marker,
 * descriptor code, then phenomenon code. It looks up the last two in static tables. MetarDate
 * renders a private, serialized DateTime as day, hour and minute followed by Z. Both IsValid
 * methods only compare a name against their own property names and neither reads nor changes any
 * state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace GalveVio.Weather
{
    [DataContract]
    public class Condition : IStringCodec
    {
        /// <summary>
        /// Defaults to Moderate, which Format writes as no sign at all.
        /// </summary>
        [DataMember]
        public ConditionSeverityEnum Severity
        {
            get;
            set;
        } = ConditionSeverityEnum.Moderate;
        [DataMember]
        public bool Vicinity
        {
            get;
            set;
        }
        [DataMember]
        public DescriptorEnum Descriptor
        {
            get;
            set;
        }
        [DataMember]
        public ConditionEnum ConditionInfo
        {
            get;
            set;
        }

        /// <summary>
        /// True only for one of the four property names, in any letter case; null gives false.
        /// </summary>
        public bool IsValid(string name)
        {
            return string.Equals(name, "Severity", StringComparison.OrdinalIgnoreCase) || string.Equals(name, "Vicinity", StringComparison.OrdinalIgnoreCase) || string.Equals(name, "Descriptor", StringComparison.OrdinalIgnoreCase) || string.Equals(name, "ConditionInfo", StringComparison.OrdinalIgnoreCase);
        }

        public string Format(IFormatOptions options)
        {
            StringBuilder text = new StringBuilder();
            // Light gives a leading '-' and Severe a leading '+'. For example, Light, Shower and
            // Rain format as "-SHRA", and Moderate with Vicinity, Shower and Rain gives "VCSHRA".
            if (Severity == ConditionSeverityEnum.Light)
                text.Append('-');
            else if (Severity == ConditionSeverityEnum.Severe)
                text.Append('+');
            if (Vicinity)
                text.Append("VC");
            string descriptorCode;
            // DescriptorEnum.None has no entry in the table, so it adds nothing, as does any value
            // outside the table.
            if (descriptorCodes.TryGetValue(Descriptor, out descriptorCode))
                text.Append(descriptorCode);
            string conditionCode;
            // An unset Condition has Moderate, no vicinity, None and Drizzle (enum value 0), so it
            // formats as "DZ".
            if (conditionCodes.TryGetValue(ConditionInfo, out conditionCode))
                text.Append(conditionCode);
            return text.ToString();
        }

        /// <summary>
        /// Maps each descriptor except None to its two-letter code; it is shared by all instances
        /// and only read.
        /// </summary>
        private static readonly Dictionary<DescriptorEnum, string> descriptorCodes = new Dictionary<DescriptorEnum, string>
    {
        {
            DescriptorEnum.Shallow,
            "MI"
        },
        {
            DescriptorEnum.Partial,
            "PR"
        },
        {
            DescriptorEnum.Patches,
            "DC"
        },
        {
            DescriptorEnum.Low_Drifting,
            "DR"
        },
        {
            DescriptorEnum.Blowing,
            "BL"
        },
        {
            DescriptorEnum.Shower,
            "SH"
        },
        {
            DescriptorEnum.Thunderstorm,
            "TS"
        },
        {
            DescriptorEnum.Freezing,
            "FZ"
        }
    };
        /// <summary>
        /// Every ConditionEnum member has exactly one entry here, so Format always writes a
        /// phenomenon code for a defined value.
        /// </summary>
        private static readonly Dictionary<ConditionEnum, string> conditionCodes = new Dictionary<ConditionEnum, string>
    {
        {
            ConditionEnum.Drizzle,
            "DZ"
        },
        {
            ConditionEnum.Rain,
            "RA"
        },
        {
            ConditionEnum.Snow,
            "SN"
        },
        {
            ConditionEnum.Snow_Grains,
            "SG"
        },
        {
            ConditionEnum.Ice_Crystals,
            "IC"
        },
        {
            ConditionEnum.Ice_Pellets,
            "PE"
        },
        {
            ConditionEnum.Hail,
            "GR"
        },
        {
            ConditionEnum.Snow_Pellets,
            "GS"
        },
        {
            ConditionEnum.Unknown,
            "UP"
        },
        {
            ConditionEnum.Mist,
            "BR"
        },
        {
            ConditionEnum.Fog,
            "FG"
        },
        {
            ConditionEnum.Smoke,
            "FU"
        },
        {
            ConditionEnum.Volcanic_Ash,
            "VA"
        },
        {
            ConditionEnum.Dust,
            "DU"
        },
        {
            ConditionEnum.Sand,
            "SA"
        },
        {
            ConditionEnum.Haze,
            "HZ"
        },
        {
            ConditionEnum.Spray,
            "PY"
        },
        {
            ConditionEnum.Dust_Whirls,
            "PO"
        },
        {
            ConditionEnum.Squalls,
            "SQ"
        },
        {
            ConditionEnum.Funnel_Cloud,
            "FC"
        },
        {
            ConditionEnum.Sandstorm,
            "SS"
        },
        {
            ConditionEnum.Duststorm,
            "DS"
        }
    };

        /// <summary>
        /// Declaration order fixes the numeric values, and the first member is what an unset
        /// ConditionInfo holds.
        /// </summary>
        public enum ConditionEnum
        {
            Drizzle,
            Rain,
            Snow,
            Snow_Grains,
            Ice_Crystals,
            Ice_Pellets,
            Hail,
            Snow_Pellets,
            Unknown,
            Mist,
            Fog,
            Smoke,
            Volcanic_Ash,
            Dust,
            Sand,
            Haze,
            Spray,
            Dust_Whirls,
            Squalls,
            Funnel_Cloud,
            Sandstorm,
            Duststorm
        }

        public enum ConditionSeverityEnum
        {
            Light,
            Moderate,
            Severe
        }

        public enum DescriptorEnum
        {
            None,
            Shallow,
            Partial,
            Patches,
            Low_Drifting,
            Blowing,
            Shower,
            Thunderstorm,
            Freezing
        }
    }

    [DataContract]
    public class MetarDate : IStringCodec
    {
        public bool IsValid(string name)
        {
            return string.Equals(name, "Date", StringComparison.OrdinalIgnoreCase);
        }

        public string Format(IFormatOptions options)
        {
            // Invariant culture keeps the digits unlocalised; the 5th at 14:30 gives "051430Z".
            // Month, year and seconds are dropped, and the time is written as stored, without
            // conversion to UTC.
            return Date.ToString("ddHHmm", CultureInfo.InvariantCulture) + "Z";
        }

        /// <summary>
        /// Nothing in this class assigns it, so it is filled only through data contract
        /// serialization; a fresh instance formats DateTime.MinValue as "010000Z".
        /// </summary>
        [DataMember]
        private DateTime Date
        {
            get;
            set;
        }
    }
}
