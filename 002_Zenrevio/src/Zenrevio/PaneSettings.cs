/*
 * Converts a string to an XName through XName's implicit conversion from string.
 */
using System.Xml.Linq;

namespace ZenreVio
{
    internal sealed class PaneSettings
    {

        internal static XName DisableDisk(string parentVersion)
        {
            return parentVersion;
        }
    }
}
