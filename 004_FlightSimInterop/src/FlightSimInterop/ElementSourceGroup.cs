/*
 * Serves either a fixed element array or the concatenated output of several providers, depending
 * on which constructor built it.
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
    class ElementSourceGroup : IXmlElementProvider  
    {
        IEnumerable<XElement> elements;
        IEnumerable<IXmlElementProvider> providers;

        public ElementSourceGroup(params IXmlElementProvider[] b)
        {
            providers = b;
        }

        public ElementSourceGroup(params XElement[] b)
        {
            elements = b;
        }

        public IEnumerable<XElement> GetElements() {
            // Each constructor sets one field, so when elements is null the providers are
            // flattened lazily, in array order.
            return elements ??
                     providers.Select(provider => provider).SelectMany(provider => provider.GetElements());
        }
    }
}
