/*
 * Keeps a parent formatter, an XElement and a flag, and lazily yields that element's child
 * elements in document order.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace AlteLin
{
    public class ElementSelector : Formatter
    {
        Formatter parent;
        XElement element;
        bool flag;

        public ElementSelector(Formatter parent, XElement element, bool flag)
        {
            this.parent = parent;
            this.element = element;
            this.flag = flag;
        }

        public IEnumerable<XElement> SelectElements()
        {
            // Elements() returns direct children only, not deeper descendants, and is read again
            // on each enumeration.
            foreach (XElement child in element.Elements())
            {
                yield return child;
            }
        }
    }
}
