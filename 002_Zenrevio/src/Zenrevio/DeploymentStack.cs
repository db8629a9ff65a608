/*
 * Holds one static XAttribute, null until some code assigns it.
 */
using System.Xml.Linq;

namespace ZenreVio
{
    internal sealed class DeploymentStack
    {
        internal static XAttribute parentVersion;
    }
}
