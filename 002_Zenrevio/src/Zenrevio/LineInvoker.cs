using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class LineInvoker
    {
        internal readonly static LineInvoker parentVersion;

        // A proxy: the protection sets parentVersion to the hidden body; no source holds it.
        internal void Invoke(LineContext p0, int? p1)
        {
            throw new System.NotSupportedException("LineInvoker: hidden body");
        }
    }
}
