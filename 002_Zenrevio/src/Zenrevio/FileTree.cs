using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ZenreVio
{
    sealed class FileTree
    {
        internal readonly static FileTree parentVersion;

        // A proxy: the protection sets parentVersion to the hidden body; no source holds it.
        internal void Invoke(PcitureStack.Simulator p0, OutlineEventArgs p1, string p2, System.Action<CyvoTor.StatusBarStatus, string, bool> p3, System.Func<OptionsProvider> p4)
        {
            throw new System.NotSupportedException("FileTree: hidden body");
        }
    }
}
