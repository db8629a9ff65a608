/*
 * Keeps a static list of weather presets and stores the user-made ones in an XML file. LoadMethod
 * adds seven built-in presets, which carry a second string and are never saved, then adds each
 * preset found in the file. A preset built from observations replaces any with the same name and
 * rewrites the file at once. SortDeployment removes a user preset and rewrites the file too.
 * BatchBuildStub turns a preset into an AspectInvoker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GalveVio.Weather;

namespace ZenreVio
{
    class LineTree
    {
        public string propStoreLength;
        public string keywordsMap;
        /// <summary>
        /// True for built-in presets; AddMenu writes only the entries where it is false.
        /// </summary>
        public bool dataAvailable;
        public static List<LineTree> parentVersion = new List<LineTree>();

        /// <summary>
        /// Null for built-in presets, which BatchBuildStub handles through keywordsMap instead.
        /// </summary>
        List<Observation> activePath;

        private LineTree(string parentVersion, string propStoreLength)
        {
            LineTree.parentVersion.Add(this);
            this.dataAvailable = true;
            this.propStoreLength = parentVersion;
            this.keywordsMap = propStoreLength;
        }

        public LineTree(string parentVersion, IEnumerable<Observation> propStoreLength)
        {
            // Removing by name first keeps a single entry per name for presets made this way.
            lock (LineTree.parentVersion) { int result = LineTree.parentVersion.RemoveAll(x => x.propStoreLength == parentVersion); LineTree.parentVersion.Add(this); }

            this.propStoreLength = parentVersion;
            activePath = new List<Observation>(propStoreLength);
            dataAvailable = false;
            // Saving right away writes the new preset to the file and drops the replaced one from
            // it.
            SearchConnection();
        }

        /// <summary>
        /// Presets read from the file keep dataAvailable false, so the next save writes them back.
        /// </summary>
        public LineTree(XElement parentVersion)
        {
            LineTree.parentVersion.Add(this);
            activePath = new List<Observation>();
            propStoreLength = parentVersion.Attribute(NetworkConverter.AttachTemplate(18576)).Value;
            foreach (var x in parentVersion.Elements(NetworkConverter.AttachTemplate(183738))) activePath.Add(new Observation(x.Value, false));
        }

        public AspectInvoker BatchBuildStub()
        {
            if (keywordsMap != null) return new AspectInvoker(this);
            if (activePath == null) return null;
            // More than one observation gives a Local preset. A single observation is Local only
            // when the ResourceSet check on its station passes, and Global otherwise.
            if (activePath.Count > 1 || ResourceSet.DisableDisk(activePath[0].Station.Icao, NetworkConverter.AttachTemplate(65681))) return new AspectInvoker(activePath, AspectInvoker.WeatherPresetTypeEnum.Local);
            return new AspectInvoker(activePath, AspectInvoker.WeatherPresetTypeEnum.Global);
        }

        private XElement FindSelection()
        {
            return new XElement(NetworkConverter.AttachTemplate(24204),
                new XAttribute(NetworkConverter.AttachTemplate(18576), propStoreLength),
                activePath.Select(x => new XElement(NetworkConverter.AttachTemplate(183738), x.ToString(MetarFormat.vatsim)))
                );
        }

        /// <summary>
        /// Builds the whole document from the list, so each save rewrites all user presets.
        /// </summary>
        private static XDocument AddMenu()
        {
            return new XDocument
            (
                new XElement(NetworkConverter.AttachTemplate(26121), parentVersion.Where(x => !x.dataAvailable).Select(x => x.FindSelection()))
            );
        }

        private static void SearchConnection()
        {
            AddMenu().Save(NetworkConverter.AttachTemplate(183181));
        }

        internal static void LoadMethod()
        {
            new LineTree(NetworkConverter.AttachTemplate(183222), NetworkConverter.AttachTemplate(183253));
            new LineTree(NetworkConverter.AttachTemplate(183300), NetworkConverter.AttachTemplate(183329));
            new LineTree(NetworkConverter.AttachTemplate(183376), NetworkConverter.AttachTemplate(183401));
            new LineTree(NetworkConverter.AttachTemplate(183440), NetworkConverter.AttachTemplate(183459));
            new LineTree(NetworkConverter.AttachTemplate(183506), NetworkConverter.AttachTemplate(183535));
            new LineTree(NetworkConverter.AttachTemplate(183578), NetworkConverter.AttachTemplate(183613));
            new LineTree(NetworkConverter.AttachTemplate(183658), NetworkConverter.AttachTemplate(183695));

            try
            {
                // A missing or unreadable file is ignored, which leaves only the built-in presets.
                var r = XDocument.Load(NetworkConverter.AttachTemplate(183181)).Descendants(NetworkConverter.AttachTemplate(24204));
                foreach (var x in r) new LineTree(x);
            }
            catch
            {
            }
        }

        public static IEnumerable<LineTree> CheckActivator() { return parentVersion; }
        internal static LineTree InsertNode(string parentVersion) { return LineTree.parentVersion.Where(x => x.propStoreLength == parentVersion).FirstOrDefault(); }
        /// <summary>
        /// Built-in presets return without change. A user preset is removed and the file is
        /// rewritten without it.
        /// </summary>
        internal static void SortDeployment(string parentVersion)
        {
            var t = InsertNode(parentVersion);
            if (t.dataAvailable) return;
            lock (LineTree.parentVersion) { bool result = LineTree.parentVersion.Remove(t); SearchConnection(); }
        }
    }
}
