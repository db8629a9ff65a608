/*
 * Yields the elements of a sequence of providers, one provider after another, in sequence order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using static System.Math;
using System.Runtime.CompilerServices;
using FlightSimInterop;
using System.Collections;
using System.Windows.Forms;

namespace FlightSimInterop
{
    class NamedElementSource : IXmlElementProvider
    {
        IEnumerable<IXmlElementProvider> sources;
        String name, caption;

        /// <summary>
        /// Passes a null caption to the three-argument constructor.
        /// </summary>
        public NamedElementSource(String b, IEnumerable<IXmlElementProvider> c) : this(b, null, c) { }

        public NamedElementSource(String b, String c, IEnumerable<IXmlElementProvider> d)
        {
            name = b;
            sources = d;
            caption = "well" + (c == null ? "" : " " + c);
        }

        /// <summary>
        /// Uses a null name and, through the two-argument constructor, a null caption as well.
        /// </summary>
        public NamedElementSource(IEnumerable<IXmlElementProvider> b) : this(null, b) {}

        public IEnumerable<XElement> GetElements() {
            // Each provider's GetElements runs only when enumeration reaches it, and runs again on
            // every new enumeration.
            foreach (XElement element in
                    sources.SelectMany(source => source.GetElements())) {
                yield return element;
            }
        }
    }
}
