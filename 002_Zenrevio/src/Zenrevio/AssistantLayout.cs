using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class AssistantLayout
    {
        internal readonly static AssistantLayout parentVersion;

        // A proxy: the protection sets parentVersion to the hidden body; no source holds it.
        internal void Invoke(OutlineHelper p0, bool p1)
        {
            throw new System.NotSupportedException("AssistantLayout: hidden body");
        }
    }
}
