/*
 * Holds one static readonly reference to its own type, starting null.
 */
using ZenreVio;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ComponentDictionary
    {
        internal readonly static ComponentDictionary parentVersion;
    }
}
