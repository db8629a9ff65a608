/*
 * Parses a space-separated weather report into typed groups and can write them back out as text,
 * one line per group. The second constructor calls ValidateReport, which treats the first group as
 * the station and the second as the date. It then tries each later group against a fixed order of
 * parsers until RMK, and the first parser that matches takes the group. Matches fill the lists and
 * properties of the same object, and a returned error message makes the constructor throw.
 */
namespace GalveVio.Weather {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.Text.RegularExpressions;
    /// <summary>
    /// Cette classe représente un relevé météo à une frequence regulière.
    /// </summary>
    [DataContract]
    public class Observation {
        /// <summary>
        /// La station à qui appartient ce relevé.
        /// </summary>
        /// <remarks>
        /// Example: EGLL54
        /// </remarks>
        [DataMember]
        public Station Station { get; set; }

        /// <summary>
        /// La date du relevé
        /// </summary>
        /// <remarks>
        /// Example: 20150602055
        /// </remarks>
        [DataMember]
        public MetarDate Date { get; set; }

        /// <summary>
        /// The Wind Metar
        /// </summary>
        /// <example>36110KT</example>
        [DataMember]
        public SurfaceWind SurfaceWind { get; set; }

        /// <summary>
        /// The wind at a higher than metar usual altitude.
        /// Generally only available during bulletin for major airport TAF
        /// </summary>
        /// <example>9951<![CDATA[+]]>20</example>
        [DataMember]
        public List<WindsAloft> WindsAlofts { get; set; } = new List<WindsAloft>();

        /// <summary>
        /// La visibilité du relevé.
        /// </summary>
        /// <example>9000, CAVOK</example>
        [DataMember]
        public List<Visibility> Visibilities { get; set; } = new List<Visibility>();

        [DataMember]
        public List<RVR> Rvr { get; set; } = new List<RVR>();

        /// <summary>
        /// Current weather conditions present or forecast
        /// </summary>
        /// <example>BR SN</example>
        [DataMember]
        public List<Condition> Conditions { get; set; } = new List<Condition>();

        /// <summary>
        /// The obscuration reduced only to a part of the metar reporting area
        /// </summary>
        /// <example>FEW050</example>
        [DataMember]
        public PartialObscuration PartialObscuration { get; set; }

        /// <summary>
        /// The sky conditions at multiple altitude
        /// </summary>
        /// <example>BKN015 OVC046</example>
        [DataMember]
        public List<SkyCondition> SkyConditions { get; set; } = new List<SkyCondition>();

        /// <summary>
        /// The current temperature of the station
        /// </summary>
        /// <example>M04/M07</example>
        [DataMember]
        public List<Temperature> Temperatures { get; set; } = new List<Temperature>();

        /// <summary>
        /// The current pressure of the station
        /// </summary>
        /// <example>Q0995</example>
        [DataMember]
        public Altimeter Altimeter { get; set; } = new Altimeter();

        /// <summary>
        /// Station, Date and SurfaceWind are created up front so ValidateReport can call IsValid on
        /// them. PartialObscuration stays null, which is how ValidateReport knows none has been
        /// found yet.
        /// </summary>
        public Observation() {
            this.Station = new Station();
            this.Date = new MetarDate();
            this.SurfaceWind = new SurfaceWind();
        }

        /// <summary>
        /// Analyze una weather
        /// </summary>
        /// <param name="v"></param>
        public Observation(string v, bool simconnect) : this() {
            // ValidateReport fills this object's properties as a side effect, so any groups read
            // before a failing group are already stored when the exception is thrown.
            string error = ValidateReport(v);

            if (error != null)
                throw new Exception(error);

            // Without the simconnect flag, the parsed values are kept exactly as they were read.
            if (!simconnect) return;

            if (SurfaceWind != null) {
                // The value is scaled and rounded to an int; for example, an Extension of 10
                // becomes 32.8084 and is stored as 33.
                SurfaceWind.Extension = (int)Math.Round(SurfaceWind.Extension * 3.28084);
            }

            if (WindsAlofts != null) {
                foreach (WindsAloft aloft in WindsAlofts) {
                    aloft.Extension = (int)Math.Round(aloft.Extension * 3.28084);
                }
            }
        }

        public string ValidateReport(string metar) {
            if (string.IsNullOrWhiteSpace(metar))
                return "Empty weather report";

            // RemoveEmptyEntries stops repeated spaces from producing empty groups. The input was
            // already checked to be non-blank, so groups[0] exists.
            string[] groups = metar.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            if (!Station.IsValid(groups[0]))
                return "Invalid station '" + groups[0] + "'";

            // The length check runs first, so groups[1] is never read when the report holds only a
            // station.
            if (groups.Length < 2 || !Date.IsValid(groups[1]))
                return "Invalid date in '" + metar + "'";

            bool windFound = false;

            for (int i = 2; i < groups.Length; i++) {
                string group = groups[i];

                // Everything after RMK is ignored, including groups that no parser would accept.
                if (group == "RMK")
                    break;

                if (group == "AUTO" || group == "COR")
                    continue;

                // Only the first group that matches becomes the surface wind. Once windFound is
                // set, later groups skip this test and go on to the other parsers.
                if (!windFound && SurfaceWind.IsValid(group)) {
                    windFound = true;
                    continue;
                }

                // Each parser gets a fresh instance per group, and the instance is kept only when
                // it matches.
                WindsAloft aloft = new WindsAloft();
                if (aloft.IsValid(group)) {
                    WindsAlofts.Add(aloft);
                    continue;
                }

                Visibility visibility = new Visibility();
                if (visibility.IsValid(group)) {
                    Visibilities.Add(visibility);
                    continue;
                }

                RVR rvr = new RVR();
                if (rvr.IsValid(group)) {
                    Rvr.Add(rvr);
                    continue;
                }

                Condition condition = new Condition();
                if (condition.IsValid(group)) {
                    Conditions.Add(condition);
                    continue;
                }

                PartialObscuration obscuration = new PartialObscuration();
                // The null check comes first, so once one obscuration is stored, later groups skip
                // this parser and fall through to the sky and temperature parsers.
                if (PartialObscuration == null && obscuration.IsValid(group)) {
                    PartialObscuration = obscuration;
                    continue;
                }

                SkyCondition sky = new SkyCondition();
                if (sky.IsValid(group)) {
                    SkyConditions.Add(sky);
                    continue;
                }

                Temperature temperature = new Temperature();
                if (temperature.IsValid(group)) {
                    Temperatures.Add(temperature);
                    continue;
                }

                // This checks the single Altimeter created with the property, not a new instance
                // per group.
                if (Altimeter.IsValid(group))
                    continue;

                // The first group that no parser accepts ends parsing with this message.
                return "Unrecognized group '" + group + "'";
            }

            // A null return means every group up to the end of the report or up to RMK was
            // recognized.
            return null;
        }

        public SkyCondition.IcingEnum GetIcingSeverity(double altitude) {
            // Picks the lowest sky layer strictly above the given altitude; a layer at exactly
            // that altitude is not counted.
            SkyCondition layerabove = SkyConditions.Where(c => c.Altitude > altitude).OrderBy(c => c.Altitude).FirstOrDefault();

            // For example, at altitude 2000 with a layer at 4000 and IcingLevel 3, the gap of 2000
            // is under 3000, so the layer's own Icing is returned. At altitude 0 with a layer at
            // 8000 and IcingLevel 2, the gap of 8000 is not under 2000, but 8000 - 5000 = 3000 is
            // under 4000, so the result is LGT if the layer's Icing is NONE and MOD otherwise.
            return
                layerabove == null ? SkyCondition.IcingEnum.NONE :
                layerabove.Altitude - altitude < layerabove.IcingLevel * 1000.0 ? layerabove.Icing :
                layerabove.Altitude - 5000.0 < layerabove.IcingLevel * 2000.0 ? layerabove.Icing == SkyCondition.IcingEnum.NONE ? SkyCondition.IcingEnum.LGT : SkyCondition.IcingEnum.MOD :
                SkyCondition.IcingEnum.NONE;
        }

        /// <summary>
        /// Lines are written in a fixed order: station, date, winds, visibility, RVR, conditions,
        /// obscuration, sky, temperature, pressure. Lists add one line per entry.
        /// </summary>
        public string DescribeEntry(IFormatOptions options) {
            StringBuilder report = new StringBuilder();

            report.AppendLine(Station.Format(options));
            report.AppendLine(Date.Format(options));

            if (SurfaceWind != null)
                report.AppendLine(SurfaceWind.Format(options));

            WindsAlofts.ForEach(w => report.AppendLine(w.Format(options)));
            Visibilities.ForEach(v => report.AppendLine(v.Format(options)));
            Rvr.ForEach(r => report.AppendLine(r.Format(options)));
            Conditions.ForEach(c => report.AppendLine(c.Format(options)));

            if (PartialObscuration != null)
                report.AppendLine(PartialObscuration.Format(options));

            SkyConditions.ForEach(s => report.AppendLine(s.Format(options)));
            Temperatures.ForEach(t => report.AppendLine(t.Format(options)));

            if (Altimeter != null)
                report.AppendLine(Altimeter.Format(options));

            // Trim removes the newline left by the last AppendLine.
            return report.ToString().Trim();
        }
    }

    [DataContract]
    public class PartialObscuration : IStringCodec {
        [DataMember]
        private string Type { get; set; }
        public bool IsValid(string c) {
            // The pattern is built anew on each call from Condition.RECENT_OBSCURATIONS. It takes
            // a type, exactly three digits and a trailing CB.
            Regex r = new Regex(@"^(?<type>" + Condition.RECENT_OBSCURATIONS + ")(?<height>[0-9]{3})CB$");
            Match m = r.Match(c);

            if (!m.Success)
                return false;

            // Only the type is kept; the three-digit height is matched but discarded.
            Type = m.Groups["type"].Value;

            return true;
        }
        public string Format(IFormatOptions c) {
            // Returns null if IsValid never succeeded on this instance.
            return Type;
        }
    }
}
