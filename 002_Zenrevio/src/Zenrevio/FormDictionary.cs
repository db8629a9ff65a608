using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class FormDictionary
    {
        internal readonly static FormDictionary parentVersion;

        // A proxy: the protection sets parentVersion to the hidden body; no source holds it.
        internal void Invoke(OutlineHelper p0, int? p1)
        {
            throw new System.NotSupportedException("FormDictionary: hidden body");
        }
    }
}
