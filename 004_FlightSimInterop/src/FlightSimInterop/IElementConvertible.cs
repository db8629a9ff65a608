/*
 * Contract for objects that report whether they can convert, perform conversion and produce an
 * XElement.
 */
using System.Xml.Linq;

using System;

namespace FlightSimInterop
{
    internal interface IElementConvertible
    {
        bool IsConvertible();

        void Convert();

        bool CanConvert(object p0);

        XElement ToElement();
    }
}
