using System.Xml.Linq;

namespace ZenreVio
{
    // The FMS tuning the settings file keeps (ActivatorType loads and saves it).
    internal sealed partial class DomainContext
    {
        public static double[] tuning = { 1.0, 1.0 };

        public static XElement TestBookmark()
        {
            // The element holds the attribute "value" for tuning[0] and "index" for tuning[1].
            // SortCondition reads the same names back.
            return new XElement("tuning-parameters", new XElement("tuning-parameter", new XAttribute("value", tuning[0]), new XAttribute("index", tuning[1])));
        }

        /// <summary>
        /// Parse failures or missing elements are swallowed. Any value parsed before the failure is
        /// kept, so tuning[0] can change while tuning[1] does not.
        /// </summary>
        public static void SortCondition(XElement element)
        {
            try
            {
                tuning[0] = double.Parse(element.Element("tuning-parameter").Attribute("value").Value);
                tuning[1] = double.Parse(element.Element("tuning-parameter").Attribute("index").Value);
            }
            catch { }
        }
    }
}
