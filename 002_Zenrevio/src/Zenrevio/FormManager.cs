/*
 * Holds one readonly static reference to its own type, which starts as null.
 */
using System.Net.Sockets;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class FormManager
    {
        internal readonly static FormManager parentVersion;
    }
}
