using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ZenreVio
{
    sealed class AssemblyInfo
    {
        internal readonly static AssemblyInfo parentVersion;
    }
}
