using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class DomainLayout
    {
        internal readonly static DomainLayout parentVersion;

        // A proxy: the protection sets parentVersion to the hidden body; no source holds it.
        internal int Invoke(CyvoTor.TheData p0)
        {
            throw new System.NotSupportedException("DomainLayout: hidden body");
        }
    }
}
