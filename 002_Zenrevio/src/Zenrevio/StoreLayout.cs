/*
 * Casts an object to XText. An XCData node also passes, because it derives from XText.
 */
using System.Xml.Linq;

namespace ZenreVio
{
    internal sealed class StoreLayout
    {

        internal static XText DisableDisk(object parentVersion)
        {
            return (XText)parentVersion;
        }
    }
}
