/*
 * Returns an XElement array's length as nuint; a null array throws NullReferenceException.
 */
using ZenreVio;
using System;
using System.Xml.Linq;

namespace ZenreVio
{
    sealed class XmlFileAttribute
    {
        internal static nuint DisableDisk(XElement[] parentVersion)
        {
            return (nuint)parentVersion.Length;
        }
    }
}
