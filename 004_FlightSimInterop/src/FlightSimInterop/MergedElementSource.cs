/*
 * Concatenates the elements of one or more providers, in the order given, into one lazy sequence.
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
    class MergedElementSource : IXmlElementProvider
    {
        IEnumerable<IXmlElementProvider> sources;
        
        public MergedElementSource(IXmlElementProvider b) {
            // A single provider is wrapped in a one-item array so enumeration works like the
            // multi-source cases.
            sources = new[] { b };
        }

        public MergedElementSource(params IXmlElementProvider[] b) {
            sources = b;
        }

        public MergedElementSource(IEnumerable<IXmlElementProvider> b) {
            sources = b;
        }

        public IEnumerable<XElement> GetElements() {
            // Nothing is pulled from any source until the caller enumerates.
            foreach (XElement element in sources.SelectMany(source => source.GetElements()))
                yield return element;
        }
    }
}
