/*
 * Lazily turns each source proxy into an empty XElement whose namespace and local name come from
 * two strings the proxy returns.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace AlteLin
{
    public class ElementMapper : Formatter
    {
        IEnumerable<XmlElementProxy> sourceNodes;

        public ElementMapper(IEnumerable<XmlElementProxy> sourceNodes)
        {
            this.sourceNodes = sourceNodes;
        }

        public IEnumerable<XElement> MapElements()
        {
            // Nothing runs until the result is enumerated, and each enumeration walks sourceNodes
            // again.
            foreach (XmlElementProxy node in sourceNodes)
            {
                // Only the qualified name is set here, so the new element has no attributes, value
                // or children.
                XElement element = new XElement(XNamespace.Get(node._Zj6DEKmIDSEt3ZybQskXKDGJXOA()) + node._QIZCNbzvbgHHhZ2EzLXDq3mvCq69());

                yield return element;
            }
        }
    }
}
