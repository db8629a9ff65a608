using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ZenreVio
{
    sealed class FileTree
    {
        internal readonly static FileTree parentVersion;
    }
}
