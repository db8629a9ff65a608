namespace FlightSimBridge
{
    using System.Xml.Linq;

    public interface IXmlNameStore
    {
        /// <summary>
        /// Loads the names from an XML configuration element.
        /// </summary>
        void LoadFromXml(XElement configuration);

        /// <summary>
        /// Returns the stored names.
        /// </summary>
        /// <returns>The stored names.</returns>
        string[] GetNames();

        /// <summary>
        /// Sets the names.
        /// </summary>
        /// <param name="fields">The names.</param>
        void SetNames(string[] fields);
    }
}
