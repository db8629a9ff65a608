/*
 * Configures an object from an XML element and gets or sets keys.
 */
using System.Xml.Linq;

public interface IXmlConfigurable2
{
    void LoadFromXml(XElement element);
    string[] GetKeys();
    void SetKeys(string[] keys);
}
