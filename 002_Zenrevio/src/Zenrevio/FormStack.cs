using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class FormStack
    {
        internal readonly static FormStack parentVersion;

        // A proxy: the protection sets parentVersion to the hidden body; no source holds it.
        internal string Invoke(LineResolver p0)
        {
            throw new System.NotSupportedException("FormStack: hidden body");
        }
    }
}
