using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class AspectSet
    {
        internal readonly static AspectSet parentVersion;

        // A proxy: the protection sets parentVersion to the hidden body; no source holds it.
        internal void Invoke(ConnectionStack p0, int? p1)
        {
            throw new System.NotSupportedException("AspectSet: hidden body");
        }
    }
}
