using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BeldaLor;

namespace CyvoTor
{
    /// <summary>
    /// A named way to move a start position: deltaIcao nm along the position's heading turned by
    /// niangle degrees, offsetIcao nm across it, then up by climb feet (or down by descend); a
    /// translation that climbs starts in the air. Kept in translations.xml.
    /// </summary>
    public class Translation
    {
        private const string translationsFile = "translations.xml";
        private static readonly string[] fieldNames = { "origo", "deltaIcao", "offsetIcao", "targetIcao", "niangle", "rwyheading", "climb", "descend", "revClimb" };
        private static readonly List<Translation> translations = new List<Translation>();

        public string name;
        public bool readOnly;
        public double origo;
        public double deltaIcao;
        public double offsetIcao;
        public double targetIcao;
        public double niangle;
        public double rwyheading;
        public double climb;
        public double descend;
        public double revClimb;

        static Translation()
        {
            if (!File.Exists(translationsFile))
                return;
            foreach (XElement element in XDocument.Load(translationsFile).Root.Elements("translation"))
            {
                var values = fieldNames.ToDictionary(f => f, f => (string)element.Element(f) ?? "0");
                values["name"] = (string)element.Attribute("name");
                Translation translation = fromQuery(values);
                if (translation != null)
                    translations.Add(translation);
            }
        }

        public static IEnumerable<Translation> getTranslations()
        {
            lock (translations)
                return translations.ToArray();
        }

        public static Translation byName(string name)
        {
            lock (translations)
                return translations.FirstOrDefault(t => t.name == name);
        }

        /// <summary>
        /// A translation from the request fields: its name and the nine values (missing ones are
        /// 0); null without a name or with a value that is no number.
        /// </summary>
        public static Translation fromQuery(Dictionary<string, string> query)
        {
            string name;
            if (!query.TryGetValue("name", out name) || string.IsNullOrEmpty(name))
                return null;
            var values = new double[fieldNames.Length];
            for (int i = 0; i < fieldNames.Length; i++)
            {
                string text;
                if (query.TryGetValue(fieldNames[i], out text) && !string.IsNullOrEmpty(text)
                    && !double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out values[i]))
                    return null;
            }
            return new Translation
            {
                name = name,
                origo = values[0],
                deltaIcao = values[1],
                offsetIcao = values[2],
                targetIcao = values[3],
                niangle = values[4],
                rwyheading = values[5],
                climb = values[6],
                descend = values[7],
                revClimb = values[8]
            };
        }

        /// <summary>Stores this translation, replacing one of the same name.</summary>
        public void register()
        {
            lock (translations)
            {
                translations.RemoveAll(t => t.name == this.name);
                translations.Add(this);
            }
        }

        public void delete()
        {
            lock (translations)
                translations.Remove(this);
            save();
        }

        public static void save()
        {
            lock (translations)
                new XDocument(new XElement("translations", translations.Where(t => !t.readOnly).Select(t => t.getTranslationXml()))).Save(translationsFile);
        }

        public XElement getTranslationXml()
        {
            double[] values = { origo, deltaIcao, offsetIcao, targetIcao, niangle, rwyheading, climb, descend, revClimb };
            return new XElement("translation", new XAttribute("name", name ?? ""),
                fieldNames.Select((f, i) => new XElement(f, values[i].ToString(CultureInfo.InvariantCulture))));
        }

        /// <summary>The given position moved by this translation.</summary>
        public Position translate(Position position)
        {
            double lat, lon;
            util.translate(position.lat, position.lon, position.heading + niangle, deltaIcao, out lat, out lon);
            util.translate(lat, lon, position.heading + niangle + 90, offsetIcao, out lat, out lon);
            double altitude = position.altitude + climb - descend;
            return new Position(lat, lon, altitude, position.pitch, position.bank, position.speed, position.heading, 0, climb == 0)
            {
                name = position.name
            };
        }
    }
}
