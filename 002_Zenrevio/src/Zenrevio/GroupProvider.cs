/*
 * Keeps one static readonly field of its own type; with no initializer it stays null.
 */
using System.Runtime.Remoting.Messaging;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace ZenreVio
{
    sealed class GroupProvider
    {
        internal readonly static GroupProvider parentVersion;
    }
}
