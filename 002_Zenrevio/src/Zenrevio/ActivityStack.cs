using System.Runtime.CompilerServices;

namespace ZenreVio
{
    sealed class ActivityStack
    {
        internal readonly static ActivityStack parentVersion;

        // A proxy: the protection sets parentVersion to the hidden body; no source holds it.
        internal System.Security.Cryptography.AesManaged Invoke(MenuInfo p0, byte[] p1)
        {
            throw new System.NotSupportedException("ActivityStack: hidden body");
        }
    }
}
