/*
 * Yields the elements of one of two providers, chosen by a boolean getter each time enumeration
 * begins.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using static System.Math;
using System.Runtime.CompilerServices;
using FlightSimInterop;
using System.Collections;
using System.Windows.Forms;

namespace FlightSimInterop
{
    class ConditionalElementSource : IXmlElementProvider
    {
        IXmlElementProvider falseSource, trueSource;
        Getter<bool> condition;

        /// <summary>
        /// The false-case source comes before the true-case source, so swapping the last two
        /// arguments inverts the choice.
        /// </summary>
        public ConditionalElementSource(Getter<bool> b, IXmlElementProvider c, IXmlElementProvider d)
        {
            falseSource = c;
            trueSource = d;
            condition = b;
        }

        public IEnumerable<XElement> GetElements() {
            foreach (XElement element in condition()
                    ? trueSource.GetElements()
                    : falseSource.GetElements()) {
                yield return element;
            }
        }
    }
}
