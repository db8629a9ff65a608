/*
 * Turns a METAR-style text report into weather group objects and writes them back as METAR text.
 * ParseReport walks the upper-cased, space-split tokens with a single index in a fixed order:
 * station, date, winds, visibility, RVR, conditions, obscuration, sky, temperature and altimeter.
 * Each group's parse method decides whether the current token belongs to it, and a token it
 * refuses passes to the next group. Format emits the collected groups in the same order, and the
 * JSON methods round-trip the data members. Parsing appends to the lists, so parsing into an
 * already filled observation adds groups rather than replacing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using App.Naming;

namespace GalveVio.Weather
{
    [DataContract()]
    public class Observation
    {
        #region Public properties
        /// <summary>
        /// ICAO code
        /// </summary>
        [DataMember()]
        public Station Station
        {
            get;
            set;
        }
        /// <summary>
        /// Observation date
        /// </summary>
        [DataMember()]
        public MetarDate Date
        {
            get;
            set;
        }
        [DataMember()]
        public SurfaceWind SurfaceWind
        {
            get;
            set;
        }
        /// <summary>
        /// The list fields start empty rather than null, so ParseReport can add to them and Format
        /// can iterate them without null checks.
        /// </summary>
        List<WindsAloft> _WindsAlofts = new List<WindsAloft>();
        [DataMember()]
        public List<WindsAloft> WindsAlofts
        {
            get { return _WindsAlofts; }
            set { _WindsAlofts = value; }
        }
        List<Visibility> _Visibilities = new List<Visibility>();
        [DataMember()]
        public List<Visibility> Visibilities
        {
            get { return _Visibilities; }
            set { _Visibilities = value; }
        }
        List<RVR> _Rvr = new List<RVR>();
        [DataMember()]
        public List<RVR> Rvr
        {
            get { return _Rvr; }
            set { _Rvr = value; }
        }
        List<Condition> _Conditions = new List<Condition>();
        [DataMember()]
        public List<Condition> Conditions
        {
            get { return _Conditions; }
            set { _Conditions = value; }
        }
        [DataMember()]
        public PartialObscuration PartialObscuration
        {
            get;
            set;
        }
        List<SkyCondition> _SkyConditions = new List<SkyCondition>();
        [DataMember()]
        public List<SkyCondition> SkyConditions
        {
            get { return _SkyConditions; }
            set { _SkyConditions = value; }
        }
        List<Temperature> _Temperatures = new List<Temperature>();
        [DataMember()]
        public List<Temperature> Temperatures
        {
            get { return _Temperatures; }
            set { _Temperatures = value; }
        }

        /// <summary>
        /// Created up front like the lists. ParseReport fills it only when a token parses as an
        /// altimeter, but Format writes it in every case.
        /// </summary>
        Altimeter _Altimeter = new Altimeter();
        [DataMember()]
        public Altimeter Altimeter
        {
            get { return _Altimeter; }
            set { _Altimeter = value; }
        }
        #endregion


        #region Constructor
        /// <summary>
        /// Empty Observation
        /// </summary>
        public Observation()
        {
            // ParseReport calls these three objects' parse methods directly and Format writes them
            // unconditionally. PartialObscuration stays null until a token matches.
            Station = new Station();
            Date = new MetarDate();
            SurfaceWind = new SurfaceWind();
        }
        /// <summary>
        /// Observation from ICAO metar
        /// </summary>
        /// <param name="line">ICAO metar</param>
        public Observation(string line, bool useMeter) : this()
        {
            // A non-null return is the error text and becomes the exception message, so a failed
            // parse never yields an object.
            string error = ParseReport(line);
            if(error != null)
                throw new Exception(error);

            // Each Extension is scaled by feet per metre and rounded, so 300 becomes round(984.25)
            // = 984.
            if (useMeter)
            {
                //Meter to feet
                if (SurfaceWind != null)
                    SurfaceWind.Extension = (int)Math.Round(SurfaceWind.Extension * 3.28084);

                if (WindsAlofts != null)
                    foreach (WindsAloft wind in WindsAlofts)
                        wind.Extension = (int)Math.Round(wind.Extension * 3.28084);
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Returns null on success, including the early NIL and CAVOK exits. Otherwise it returns a
        /// message naming the first required group (station, date or surface wind) that is missing
        /// or unparseable. Optional groups that don't match are skipped, and any tokens left after
        /// the altimeter are ignored without error.
        /// </summary>
        public string ParseReport(string line)
        {
            // Upper-casing makes the keyword comparisons below case-insensitive, and
            // RemoveEmptyEntries keeps runs of spaces from producing empty tokens.
            string[] splLine = line.ToUpper().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int i = 0;
            // Station
            if (splLine[0].Split(new char[] { '&' })[0].Length != 4)
                return "Station expected";

            // misread of unmerged statute miles from file formatted as a decoded metar
            // correct it's missread tokens to ensure, this works for code and decoded data
            // example "OKAY 10" misread als "OKAY" & "10" instead of "OKAY" & "10SM"
            // just merge the suffix "SM" to the left token to get it fixed 
            if (line.Contains("SM"))
            {
                // For example, the tokens "1" and "1/2SM" become the single token "1 1/2SM". The
                // plain integer is taken back out of newList and joined to the SM token, so the
                // visibility parser later sees the whole value.
                var newList = new List<string>();
                while (i < splLine.Length)
                {
                    // The i > 0 guard protects the look-back, and only a plain integer immediately
                    // before the SM token is joined, so "1/2" followed by "3SM" stays separate.
                    if (i > 0 && splLine[i].EndsWith("SM") && int.TryParse(splLine[i - 1], out _))
                    {
                        newList.RemoveAt(newList.Count - 1);
                        splLine[i] = splLine[i - 1] + " " + splLine[i];
                    }

                    newList.Add(splLine[i++]);
                }

                splLine = newList.ToArray();
                // The scan above ran i to the end, so it is reset and the station is read from the
                // rebuilt array's first token.
                i = 0;
            }

            if (i >= splLine.Length)
                return "Station expected";

            if (!Station.Parse(splLine[i++]))
                return "Station parse error";

            // Optional
            if (i < splLine.Length)
                if (splLine[i] == "METAR" || splLine[i] == "SPECI")
                    i++;
            // Each optional keyword is consumed at most once, and only in this order. With "COR
            // AUTO", AUTO is left for the date parser, which then fails.
            if (i < splLine.Length)
                if (splLine[i] == "AUTO")
                    i++;
            if (i < splLine.Length)
                if (splLine[i] == "COR")
                    i++;

            // Date
            if (i >= splLine.Length)
                return "DATETIME expected";

            if (!Date.TryParse(splLine[i++]))
                return "datetime parse error";

            // Optional
            if (i < splLine.Length)
                if (splLine[i] == "AUTO")
                    i++;
            if (i < splLine.Length)
                if (splLine[i] == "COR")
                    i++;

            // NIL?
            if (i < splLine.Length)
                if (splLine[i] == "NIL")
                    return null;

            // Surface wind
            if (i >= splLine.Length)
                return "Surface winds expected";

            // Surface wind is the last required group: a report ending here fails, while a NIL
            // report has already returned with only station and date filled.
            if (!SurfaceWind.ParseWind(splLine[i++]))
                return "Surface winds parse error (" + splLine[i - 1] + ")";

            if (i < splLine.Length)
            {
                if (SurfaceWind.ParseVarRange(splLine[i]))
                    i++;
            }

            WindsAloft windA;
            // Further wind tokens are winds aloft, each optionally followed by its own variable
            // range. The loop stops at the first token ParseWind rejects and leaves it for the
            // visibility parser.
            while (i < splLine.Length)
            {
                windA = new WindsAloft();
                if (!windA.ParseWind(splLine[i]))
                    break;

                WindsAlofts.Add(windA);
                i++;

                if (i < splLine.Length)
                {
                    if (windA.ParseVarRange(splLine[i]))
                        i++;
                }
            }



            // CAVOK right after the winds ends parsing successfully, so no visibility, sky,
            // temperature or altimeter groups are read even if they follow.
            if (i < splLine.Length)
                if (splLine[i] == "CAVOK")
                    return null;

            // Visibilities
            Visibility visibility = new Visibility();
            // A fresh item is created after each accepted token, so every list entry is its own
            // object, and the item that rejected a token is discarded. RVR, conditions, sky layers
            // and temperatures below follow the same pattern.
            while ((i < splLine.Length) && visibility.ParseVisibility(splLine[i]))
            {
                Visibilities.Add(visibility);
                visibility = new Visibility();
                i++;
            }

            // CAVOK after the visibilities is only skipped, so the remaining groups are still
            // parsed.
            while (i < splLine.Length)
                if (splLine[i] == "CAVOK")
                    i++;
                else
                    break;

            // RVR
            RVR rvr = new RVR();
            while (i < splLine.Length && rvr.Parse(splLine[i]))
            {
                Rvr.Add(rvr);
                rvr = new RVR();
                i++;
            }

            // Condition
            Condition condition = new Condition();
            while (i < splLine.Length && condition.TryParse(splLine[i]))
            {
                Conditions.Add(condition);
                condition = new Condition();
                i++;
            }

            // Partial Obscuration
            PartialObscuration partialObscuration = new PartialObscuration();
            if (i < splLine.Length && partialObscuration.Parse(splLine[i]))
            {
                PartialObscuration = partialObscuration;
                i++;
            }

            // Sky Conditions
            if (i < splLine.Length && splLine[i] == "SKC")
                i++;
            else
            {
                // When SKC is absent, layers are read instead. An SKC report ends with an empty
                // SkyConditions list, which Format writes back as SKC.
                SkyCondition skyCondition = new SkyCondition();
                while ((i < splLine.Length) && skyCondition.Parse(splLine[i]))
                {
                    SkyConditions.Add(skyCondition);
                    skyCondition = new SkyCondition();
                    i++;
                }

                // Only the first condition is passed, and only to the first layer in report order;
                // further conditions and layers are left as parsed.
                if (Conditions.Count > 0 && SkyConditions.Count > 0)
                    SkyConditions[0].ApplyCondition(Conditions[0]);
            }

            // Temperatures
            Temperature temperature = new Temperature();
            while (i < splLine.Length && temperature.Parse(splLine[i]))
            {
                Temperatures.Add(temperature);
                temperature = new Temperature();
                i++;
            }

            // Altimeter
            if (i < splLine.Length)
                if (Altimeter.TryParse(splLine[i]))
                    i++;


            // TAF windsaloft at EDDI
            const string tafWindsAloftId = "@@@";
            // After the marker, the rest of the report is read in blocks of five tokens, each
            // rejoined as "@@@ t1 t2 t3 t4 t5" and offered to ParseWind. Blocks it rejects are
            // dropped.
            if (i < splLine.Length && splLine[i] == tafWindsAloftId)
            {
                i++;
                // The i + 4 bound keeps only complete blocks. With 12 tokens after the marker,
                // blocks start at offsets 0 and 5, and the last 2 tokens are ignored.
                for (; i + 4 < splLine.Length; i = i + 5)
                {
                    string tafWindsAloft = tafWindsAloftId;
                    for (int j = 0; j < 5; j++)
                        tafWindsAloft += " " + splLine[i + j];
                    WindsAloft wind = new WindsAloft();
                    if (wind.ParseWind(tafWindsAloft))
                        WindsAlofts.Add(wind);
                }
            }

            return null;
        }
        /// <summary>
        /// Gets the icing.
        /// </summary>
        /// <param name="minimumAltitude">The minimum altitude.</param>
        /// <returns>SkyCondition.IcingEnum</returns>
        public SkyCondition.IcingEnum FindIcingBelow(double minimumAltitude)
        {
            if (SkyConditions.Count == 0)
                return SkyCondition.IcingEnum.None;

            // Picks the highest layer strictly below minimumAltitude. With layers at 1000, 3000
            // and 5000 and a minimum of 4000, it returns the 3000 layer's icing. A layer exactly
            // at the minimum is excluded, and if no layer lies below, the result is None.
            var lowestSkyCondition = SkyConditions
                .Where(x => x.Altitude < minimumAltitude)
                .OrderByDescending(x => x.Altitude)
                .FirstOrDefault();

            return lowestSkyCondition?.Icing ?? SkyCondition.IcingEnum.None;
        }

        /// <summary>
        /// The type is always written as METAR. SPECI, AUTO, COR, NIL and CAVOK are not reproduced,
        /// and every group is followed by one space except the altimeter.
        /// </summary>
        /// <summary>The visibility, in metres, that replaces the reported ones.</summary>
        public void setVisibility(int meters)
        {
            // Clearing first makes the given value the only visibility that Format writes.
            Visibilities.Clear();
            Visibilities.Add(new Visibility { Meters = meters });
        }

        public string Format(FormatMode unit)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(Station.Format(unit)).Append(" ");
            sb.Append("METAR ");

            sb.Append(Date.Format(unit)).Append(" ");

            sb.Append(SurfaceWind.FormatWind(unit)).Append(" ");
            WindsAlofts.ForEach(wa => sb.Append(wa.FormatWind(unit)).Append(" "));
            Visibilities.ForEach(v => sb.Append(v.FormatVisibility(unit)).Append(" "));
            Rvr.ForEach(r => sb.Append(r.Format(unit)).Append(" "));
            Conditions.ForEach(c => sb.Append(c.Format(unit)).Append(" "));
            if (PartialObscuration != null)
                sb.Append(PartialObscuration.Format(unit)).Append(" ");
            // An empty layer list is written as SKC, so reports parsed with SKC, with CAVOK, with
            // NIL or with no sky groups all come back with SKC.
            if (SkyConditions.Count == 0)
                sb.Append("SKC ");
            else
                SkyConditions.ForEach(sc => sb.Append(sc.Format(unit)).Append(" "));
            Temperatures.ForEach(t => sb.Append(t.Format(unit)).Append(" "));
            // No trailing space follows the altimeter, and a never-parsed altimeter is still
            // written from its default object.
            sb.Append(Altimeter.Format(unit));
            return sb.ToString();
        }

        /// <summary>
        /// The observation as METAR text: full and noCorrections in the extended form (with the
        /// '&amp;' extensions the weather engine reads), the others in the plain form.
        /// </summary>
        public string ToString(MetarFormat format)
        {
            return Format(format == MetarFormat.full || format == MetarFormat.noCorrections ? FormatMode.FSExtended : FormatMode.FSX);
        }

        /// <summary>The observation as JSON (its data members), as the weather page reads and sends it back.</summary>
        public Newtonsoft.Json.Linq.JObject toJObject()
        {
            return Newtonsoft.Json.Linq.JObject.FromObject(this);
        }

        /// <summary>An observation from the JSON that toJObject writes.</summary>
        public Observation(Newtonsoft.Json.Linq.JObject json) : this()
        {
            // this() runs first, so Station, Date, SurfaceWind and the empty lists are in place,
            // and any member absent from the JSON keeps that default.
            Newtonsoft.Json.JsonConvert.PopulateObject(json.ToString(), this);
        }
        #endregion
    }
}
