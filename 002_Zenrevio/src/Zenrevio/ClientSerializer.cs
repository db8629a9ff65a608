using CyvoTor;
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ClientSerializer
    {
        internal static Navaid parentVersion;
    }
}
