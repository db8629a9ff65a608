/*
 * Holds one static XElement, null until some code assigns it.
 */
using System.Xml.Linq;

namespace ZenreVio
{
    sealed class ConfigOptions
    {
        internal static XElement parentVersion;
    }
}
